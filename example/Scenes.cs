/*
 * Builds each scene from nothing when the engine loads its index: every public method makes that
 * scene's objects through a few helpers, sets the scene script's fields to the objects it needs
 * and hides pieces until a script shows them. Make creates an empty object at a position local to
 * its parent, and Sprite adds a renderer whose sprite is loaded under the object's own name.
 * Button, Pointer, Zone and Particles add the usual parts onto these, and Scene creates the camera
 * and the Common objects before adding the scene script. Pieces are hidden by alpha 0 or by scale
 * 0, and the order in which children are made fixes their child indices.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene in code as the scene would hold it: the objects that the scripts look up by
/// name or child index, their components and tags, and the scripts' public fields wired as the
/// Inspector would. The art is blank placeholder sprites.
/// </summary>
public static class Scenes
{
	// ---- scene 0: menu ----

	public static void Menu()
	{
		Camera(0f);
		// BgSound survives later loads through DontDestroyOnLoad, so it is made only when none is
		// found; without this check every visit to the menu would add another music source.
		if (GameObject.Find("BgSound") == null)
		{
			GameObject bgSound = Make("BgSound", 0f, 0f);
			bgSound.AddComponent<AudioSource>().clip = Clip("bgmusic");
			Object.DontDestroyOnLoad(bgSound);
		}
		TsAdsManager ads = Make("TsAdsManager", 0f, 0f).AddComponent<TsAdsManager>();
		ads.PSBannerID = "banner-unit";
		ads.PSInterstitialID = "interstitial-unit";
		ads.PSUnityID = "unity-game";
		ads.GooglePackage = "com.example.cosmeticsfactory";
		ads.BannerPosition = AMPosition.Bottom;
		ads.GameAccount = AccountName.KidsFunStudio;
		// The logo starts at scale 0; Logo.StartLogo grows it, shrinks it again, then moves
		// MainMenu.
		Scale(Sprite("LogoObject", 0f, 0f), 0f).AddComponent<Logo>();
		// MainMenu starts 10 units up, and the logo's last tween moves it to local (0, 0); every
		// object made with menu as its parent moves along with it.
		GameObject menu = Make("MainMenu", 0f, 10f);
		menu.AddComponent<MainMenu>();
		Sprite("logo", -2.65f, 6f, menu);
		Particles("shine", menu);
		Sprite("arm1", 2.5f, 0.5f, menu);
		Sprite("arm2", 4.5f, 0.5f, menu);
		for (int i = 1; i <= 3; i++)
		{
			// The three items sit at x -0.5, -2.2 and -3.9.
			Sprite("item" + i, 1.2f - 1.7f * i, 6f, menu);
		}
		// Play and Rate are children of the menu, start at scale 0 and send their message to the
		// menu object.
		Scale(Button("Play", 3.5f, -1.5f, menu, "Play", parent: menu), 0f);
		Scale(Button("Rate", 5.5f, -3f, menu, "Rate", parent: menu), 0f);
	}

	// ---- scene 1: selection ----

	public static void Selection()
	{
		Camera(0f);
		GameObject main = Make("Sel", 0f, 0f);
		Sel sel = main.AddComponent<Sel>();
		sel.Obj = Sprite("cover", 0f, 0f, order: 50);
		// The bar under the cover starts with zero width and a height of 0.28.
		Sprite("bar", 0f, -3f, sel.Obj, order: 51).GetComponent<SpriteRenderer>().size = new Vector2(0f, 0.28f);
		Button("NextBtn", 7f, 0f, main, "NextBtn");
		Button("BackBtn", -7f, 0f, main, "BackBtn");
		GameObject objs = Make("Objs", 0f, 0f);
		string[] products = { "Lipstick", "Blushon", "Eyeshadows", "NailPolish" };
		for (int i = 1; i <= 4; i++)
		{
			// Pages stand 10 units apart: page1 at x 0, page2 at 10, page3 at 20 and page4 at 30.
			GameObject page = Make("page" + i, 10f * (i - 1), 0f, objs);
			Sprite("glow" + i, 0f, 0f, page, 0f);
			// Only lipstick is open at first; Sel opens the others from the saved flags.
			Button(products[i - 1], 0f, 0f, main, "tapSel", i, i == 1, page);
			if (i > 1)
			{
				// Only pages 2 to 4 get a lock sprite.
				Sprite("lock" + i, 0f, 0f, page, order: 5);
			}
		}
	}

	// ---- scene 2: mixing ----

	public static void Mixing()
	{
		// The mixing camera stands at x -4.8, over the bowl and the ingredients.
		s1_Lipstick mixing = Scene<s1_Lipstick>(-4.8f);
		GameObject main = mixing.gameObject;
		Sprite("bg", 0f, 0f, order: -10);
		Button("Start", -2f, 2.5f, main, "tapStart");
		// Valve 4 stands higher, at y 1 with its pointer at 1.8; the other valves are at y -3 with
		// their pointers at -2.2.
		float[] valveX = { -1f, 2.5f, 3.5f, 7.9f };
		for (int i = 1; i <= 4; i++)
		{
			Button("valve" + i, valveX[i - 1], i == 4 ? 1f : -3f, main, "tapValve", i);
			Pointer("pointer_" + i, valveX[i - 1], i == 4 ? 1.8f : -2.2f);
		}
		Pointer("pointer1", -2f, 3.3f);
		Pointer("pointer_5", 4f, -1f);
		Pointer("pointer", -4.47f, 1.5f);
		Pointer("pointer_dropper", -8.68f, 0.5f);
		foreach (string name in new[] { "MixingPar", "PipePar", "fire", "mixPar", "par1", "par2", "par3" })
		{
			Particles(name);
		}

		// The bowl: a piece dropped in s1_drag's zone (x -5.67 to -3.25, y -0.56 to 0.89) pours into it.
		GameObject bowl = Sprite("bowl", -4.47f, -0.3f, order: 10);
		// The three liquids start with zero height and stack at orders 11 to 13, above the bowl at
		// 10.
		Sprite("cheminbowl", 0f, 0f, bowl, order: 11).GetComponent<SpriteRenderer>().size = new Vector2(1.28f, 0f);
		Sprite("greeninbowl", 0f, 0f, bowl, order: 12).GetComponent<SpriteRenderer>().size = new Vector2(0.84f, 0f);
		Sprite("oilinbowl", 0f, 0f, bowl, order: 13).GetComponent<SpriteRenderer>().size = new Vector2(0.83f, 0f);
		Sprite("finalmixture", 0f, 0f, bowl, 0f, 14);
		foreach (string name in new[] { "lipstickmix", "blushonmix", "eyeshadowmix", "nailpolishmix" })
		{
			// One mix sprite per product, each hidden, with its Animator switched off.
			Sprite(name, 0f, 0f, bowl, 0f, 15).AddComponent<Animator>().enabled = false;
		}
		// The four bowl variants sit exactly under the bowl, at order 9.
		mixing.bowl1 = Sprite("bowl1", -4.47f, -0.3f, order: 9);
		mixing.bowl2 = Sprite("bowl2", -4.47f, -0.3f, order: 9);
		mixing.bowl3 = Sprite("bowl3", -4.47f, -0.3f, order: 9);
		mixing.bowl4 = Sprite("bowl4", -4.47f, -0.3f, order: 9);

		// The three ingredients of each product, and the hint particles p1 to p3 beside them.
		GameObject[] sets = new GameObject[5];
		// Both arrays have five slots so that products index them 1 to 4; slot 0 stays null.
		GameObject[] particles = new GameObject[5];
		for (int p = 1; p <= 4; p++)
		{
			sets[p] = Make("items_selection" + p, -6.5f, -1.5f);
			particles[p] = Make("items" + p + "_particles", -6.5f, -1.5f);
			for (int i = 1; i <= 3; i++)
			{
				// Nail polish's dropper (item3front) pours at local (4.21, 2.04) under its item3, so that
				// item3 stands 4.21 left of the bowl.
				float x = p == 4 && i == 3 ? -2.18f : 3.5f + i;
				// A set stands at x -6.5, so items 1 to 3 land at world x -2, -1 and 0; nail
				// polish's item3 lands at -8.68, the x of pointer_dropper.
				Scale(Sprite("item" + i, x, 0.3f, sets[p], order: 5), 0f).tag = "items";
				// Each hint particle has its item's x, 0.9 higher.
				Particles("p" + i, particles[p]).transform.localPosition = new Vector3(3.5f + i, 1.2f, 0f);
			}
		}
		// GetChild relies on item1 to item3 being the set's first three children; the parts added
		// below are children of the items, not of the set, so those indices stay put.
		GameObject Item(int product, int number) => sets[product].transform.GetChild(number - 1).gameObject;
		// Parts of an ingredient draw above it, at orders 6 to 8 against its 5.
		Sprite("butter", 0f, 0.3f, Item(1, 3), order: 6);
		Sprite("lid1", 0f, 0.4f, Item(2, 1), order: 6);
		Sprite("item2front", 0f, 0f, Item(3, 2), order: 6);
		Sprite("lid2", 0f, 0.4f, Item(3, 2), order: 7);
		Sprite("item1front", 0f, 0f, Item(4, 1), order: 6).GetComponent<SpriteRenderer>().size = new Vector2(0.34f, 0.5f);
		Sprite("item2front", 0f, 0f, Item(4, 2), order: 6).GetComponent<SpriteRenderer>().size = new Vector2(0.27f, 0.5f);
		GameObject dropper = Sprite("item3front", 0f, 0.28f, Item(4, 3), order: 7);
		Sprite("dropperliquid", 0f, 0f, dropper, order: 8).GetComponent<SpriteRenderer>().size = new Vector2(0.07f, 0.5f);
		mixing.items_selection1 = sets[1];
		mixing.items_selection2 = sets[2];
		mixing.items_selection3 = sets[3];
		mixing.items_selection4 = sets[4];
		mixing.items1_particles = particles[1];
		mixing.items2_particles = particles[2];
		mixing.items3_particles = particles[3];
		mixing.items4_particles = particles[4];
		mixing.item1 = Item(1, 1);
		// Lipstick's first ingredient is shown pouring by obj1 in its place.
		mixing.obj1 = Sprite("obj1", 2.03f, 1.9f, sets[1], order: 20);
		// Inactive from the start, so GameObject.Find cannot reach obj1; the script holds it
		// through its field.
		mixing.obj1.SetActive(false);

		// Heating, needles, belts and gears.
		Sprite("Lipstick mix", 4.8f, 0.5f, order: 5).GetComponent<SpriteRenderer>().size = new Vector2(2.08f, 0f);
		Sprite("needle1", 3.8f, 2.2f);
		Sprite("needle2", 5.8f, 2.2f);
		// Each belt puts its line at the given y and three gears at x -3, 0 and 3.
		Belt("Lines", "gears", -1f);
		Belt("Lines2", "gears2", -2.6f);

		// The mould popup: nine moulds on each rack (rack2 holds the nail-polish bottles); three dragged
		// onto the belt (beltCol) are taken.
		GameObject popup = Make("Popup", 5.5f, 7f);
		// Both racks sit at the popup's origin, and the popup starts 7 units up.
		mixing.rack1 = Make("rack1", 0f, 0f, popup);
		mixing.rack2 = Make("rack2", 0f, 0f, popup);
		foreach (GameObject rack in new[] { mixing.rack1, mixing.rack2 })
		{
			for (int i = 1; i <= 9; i++)
			{
				// A 3 by 3 grid with 1.2 spacing: mold1 at (-1.2, 2.2), mold5 at (0, 1.0), mold9
				// at (1.2, -0.2).
				Sprite("mold" + i, -1.2f + 1.2f * ((i - 1) % 3), 2.2f - 1.2f * ((i - 1) / 3), rack, order: 20).tag = "molds";
			}
		}
		GameObject beltCol = Zone("beltCol", 3.2f, -2f, 4f, 1f);
		// The belt zone is 4 by 1, and its CollisionScript starts switched off.
		beltCol.GetComponent<CollisionScript>().enabled = false;
		Make("moldCount", 0f, 0f);
		// Both moulds start at scale 0 on the belt at (3.76, -1.9).
		mixing.actualMold1 = Scale(Sprite("actualMold1", 3.76f, -1.9f, order: 20), 0f);
		Sprite("moldMix1", 0f, 0f, mixing.actualMold1, 0f, 21);
		mixing.actualMold2 = Scale(Sprite("actualMold2", 3.76f, -1.9f, order: 20), 0f);
		Sprite("moldMix2", 0f, 0f, mixing.actualMold2, order: 21).GetComponent<SpriteRenderer>().size = new Vector2(0.66f, 0f);

		// Blush's mini-game: four cracks to weld, then four pipe parts, each onto its place "partNa".
		GameObject minigame = Make("minigame", -4.96f, 7f);
		// The four places form a 2 by 2 grid, 2 units apart.
		Vector2[] places = { new Vector2(-1.5f, 1.2f), new Vector2(0.5f, 1.2f), new Vector2(-1.5f, -0.8f), new Vector2(0.5f, -0.8f) };
		for (int i = 1; i <= 4; i++)
		{
			GameObject crack = Zone("crack" + i, places[i - 1].x, places[i - 1].y, 1f, 1f, minigame);
			// Zone gives no renderer, so the crack's sprite is added here.
			crack.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("crack" + i);
			crack.tag = "cracks";
			Sprite("arrw" + i, 0f, 0.6f, crack, 0f);
			// The parts wait at scale 0 in a column at x 2.6, at y 1.5, 0.5, -0.5 and -1.5, at
			// order 30.
			Scale(Sprite("part" + i, 2.6f, 2.5f - i, minigame, order: 30), 0f).tag = "parts";
			// Each invisible "partNa" marks its crack's place, at order 29, just under the moving
			// part.
			Sprite("part" + i + "a", places[i - 1].x, places[i - 1].y, minigame, 0f, 29);
		}
		Make("cracks", 0f, 0f, minigame);
		Make("parts", 0f, 0f, minigame);
		// The welder starts at y -7; its invisible Flame carries a BoxCollider.
		GameObject welder = Sprite("weldmachine", -8.48f, -7f, order: 30);
		Sprite("Flame", 0f, 0f, welder, 0f, 31).AddComponent<BoxCollider>();

		Next(main);
	}

	// ---- scene 3: fridge ----

	public static void Fridge()
	{
		s4_Fridge fridge = Scene<s4_Fridge>(0f);
		GameObject main = fridge.gameObject;
		Sprite("fridge", 0f, 1.5f, order: -5);
		// The lid sends "tapLid" to the fridge script.
		Button("lid", 0f, 3.5f, main, "tapLid");
		Pointer("pointer1", 0f, 4.3f);
		Pointer("pointer2", 0f, 4.3f);
		Belt("Lines", "gears", -2.6f);
		Particles("snow");
		// The ice starts invisible, at order 40 over the fridge.
		Sprite("Ice", 0f, 1.5f, null, 0f, 40);
		// The lipstick set's mould is "actualMold", the nail-polish bottle "actualMold1", as CollisionScript finds them.
		fridge.actualMold1 = Sprite("actualMold", -11f, -1.9f, order: 20);
		fridge.actualMold1.tag = "actualmold";
		Sprite("moldMix", 0f, 0f, fridge.actualMold1, order: 21);
		fridge.actualMold2 = Sprite("actualMold1", -11f, -1.9f, order: 20);
		fridge.actualMold2.tag = "actualmold";
		Sprite("moldMix", 0f, 0f, fridge.actualMold2, order: 21);
		// Only the second mould gets a colour layer.
		Sprite("colorMold", 0f, 0f, fridge.actualMold2, order: 22);
		fridge.molds1 = Make("molds1", 0f, 0f);
		fridge.molds2 = Make("molds2", 0f, 0f);
		for (int i = 1; i <= 3; i++)
		{
			// The three slots sit at x -2.5, 0 and 2.5.
			float x = 2.5f * (i - 2);
			foreach (GameObject set in new[] { fridge.molds1, fridge.molds2 })
			{
				// Each slot gets a mould at scale 0 in both sets, each with a moldMix child one
				// order above.
				Sprite("moldMix" + i, 0f, 0f, Scale(Sprite("mold" + i, x, 1.5f, set, order: 10), 0f), order: 11);
			}
			// Each slot's zone starts with its collider off; its pointer stands 1.1 above the
			// slot.
			Zone("col" + i, x, 1.5f, 1.5f, 1.5f).GetComponent<BoxCollider>().enabled = false;
			Pointer("pointer_" + i, x, 2.6f);
		}
		Next(main);
	}

	// ---- scene 4: mould colours ----

	public static void MoldColors()
	{
		s2_MoldColors colors = Scene<s2_MoldColors>(-4.8f);
		GameObject main = colors.gameObject;
		Button("Btn", 2f, -3.5f, main, "tapPackBtn");
		Pointer("pointer", 2f, -2.7f);
		for (int i = 1; i <= 6; i++)
		{
			// Colour buttons 1 to 6 at x -8 to -3, each sending its number, all made disabled.
			Button("Button" + i, -9f + i, 3f, main, "tapBtn", i, false);
			Pointer("pointer_" + i, -9f + i, 3.8f);
		}
		Particles("moldPar").AddComponent<Renderer>();
		Belt("Lines", "gears", -2.6f);
		Belt("Lines2", "gears2", -3.2f);
		// Both moulds start to the left of the belt, at x -11.23 and -13.
		colors.actualMold1 = Sprite("actualMold1", -11.23f, -1.9f, order: 20);
		Sprite("moldMix", 0f, 0f, colors.actualMold1, order: 21);
		Sprite("colorMold", 0f, 0.06f, colors.actualMold1, 0f, 22);
		colors.actualMold2 = Sprite("actualMold2", -13f, -1.59f, order: 20);
		Sprite("moldMix", 0f, 0f, colors.actualMold2, order: 21);
		Sprite("colorMold", 0f, 0f, colors.actualMold2, order: 22).GetComponent<SpriteRenderer>().size = new Vector2(0.72f, 0f);
		// The robot arm that sets each coloured mould into the kit.
		GameObject top = Sprite("Top", 0.75f, 4f);
		// A chain under Top: Placer's world y is 4 - 0.5 - 0.5 - 1 = 2.
		Sprite("Placer", 0f, -1f, Sprite("LeverMach", 0f, -0.5f, Sprite("machine1", 0f, -0.5f, top)));
		GameObject[] kits = new GameObject[5];
		for (int k = 1; k <= 4; k++)
		{
			kits[k] = Sprite("lipstickKit" + k, 1.7f, -1.97f, order: 5);
			// Inactive kits cannot be found by name; the script reaches them through the
			// lipstickKit fields.
			kits[k].SetActive(false);
			for (int s = 1; s <= 3; s++)
			{
				// Each kit has three slots at x -0.85, 0 and 0.85, with an invisible moldShape
				// under a visible shape.
				Sprite("moldShape" + s, 0.85f * (s - 2), 0f, kits[k], 0f, 6);
				Sprite("shape" + s, 0.85f * (s - 2), 0f, kits[k], order: 7);
			}
		}
		colors.lipstickKit1 = kits[1];
		colors.lipstickKit2 = kits[2];
		colors.lipstickKit3 = kits[3];
		colors.lipstickKit4 = kits[4];
		for (int k = 1; k <= 3; k++)
		{
			// The three packs are stacked on one spot at order 8.
			Sprite("kitPack" + k, 6.37f, -1.97f, order: 8);
		}
		Next(main);
	}

	// ---- scene 5: packing ----

	public static void Packing()
	{
		s3_Packing packing = Scene<s3_Packing>(0f);
		GameObject main = packing.gameObject;
		GameObject[] boxes = new GameObject[5];
		for (int b = 1; b <= 4; b++)
		{
			// All four boxes start at x 10 and send "tapBox" with value 0.
			boxes[b] = Button("box" + b, 10f, -0.65f, main, "tapBox");
			// "childN" is made first, so it is child 0 of its box, ahead of the three hidden
			// boxPack sprites.
			Make("child" + b, 0f, 0f, boxes[b]);
			for (int k = 1; k <= 3; k++)
			{
				Sprite("boxPack" + k, 0.6f * (k - 2), 0f, boxes[b], 0f, 3);
			}
		}
		packing.box1 = boxes[1];
		packing.box2 = boxes[2];
		packing.box3 = boxes[3];
		packing.box4 = boxes[4];
		// The box front at order 4 covers the boxPacks at order 3 and shares boxCol's position.
		Sprite("boxfront", 2.76f, -0.65f, order: 4);
		Zone("boxCol", 2.76f, -0.65f, 2f, 2f);
		Pointer("pointer_1", -4.28f, -0.4f);
		Pointer("pointer_2", 2.76f, 0.8f);
		Belt("Lines", "gears", -2.6f);
		Make("kits", 0f, 0f);
		for (int k = 1; k <= 3; k++)
		{
			// The three packs wait off to the left at x -11.
			Sprite("pack" + k, -11f, -1.37f, order: 10);
		}
		Next(main);
	}

	// ---- scene 6: nail-polish bottles ----

	public static void Bottles()
	{
		GameObject main = Scene<s5_Nailpolish>(0f).gameObject;
		// The box starts at x 10 and holds an empty "Packs" object.
		Make("Packs", 0f, 0f, Sprite("box", 10f, -1.76f, order: 4));
		// The bottle box's zone starts with its collider off.
		Zone("boxCol", 2.76f, -1.76f, 2f, 2f).GetComponent<BoxCollider>().enabled = false;
		Sprite("cover", 2.75f, 6f, order: 12);
		Pointer("pointer_1", 2.76f, 0f);
		Belt("Lines", "gears", -2.6f);
		for (int k = 1; k <= 3; k++)
		{
			// Each bottle holds its colour (child 0) and the cap that closes it (child 1, "capNa").
			GameObject pack = Sprite("pack" + k, -11f, 3f, order: 6);
			// Each bottle starts with its collider off.
			pack.tag = "packs";
			pack.AddComponent<BoxCollider>().enabled = false;
			Sprite("colorMold" + k, 0f, -0.3f, pack, order: 5);
			// The invisible "capNa" marks where the cap closes the bottle and has a collider of
			// its own.
			Sprite("cap" + k + "a", 0f, 0.56f, pack, 0f, 9).AddComponent<BoxCollider>();
			// Caps wait at y 6 at order 12, each with a Rigidbody and a brush drawn just beneath
			// it.
			GameObject cap = Sprite("cap" + k, -0.51f, 6f, order: 12);
			cap.tag = "caps";
			cap.AddComponent<Rigidbody>();
			Sprite("cap" + k + "brush", 0f, -0.3f, cap, order: 11);
		}
		Next(main);
	}

	// ---- scene 7: shop ----

	public static void Shop()
	{
		// Shop and Final have no next arrow.
		Scene<s6_Shop>(0f);
		Sprite("shelf", 3f, 0.5f);
		Zone("col", 3f, 0.5f, 3f, 2f);
		Make("shopItems", 3f, 0.5f);
		for (int id = 11; id <= 16; id++)
		{
			// Ids 11 to 16 lay the items out from x -6 to 0 in steps of 1.2.
			GameObject item = Sprite("item" + id, -6f + 1.2f * (id - 11), -2.8f, order: 5);
			item.tag = "items";
			item.AddComponent<s6_drag>();
		}
	}

	// ---- scene 8: final ----

	public static void Final()
	{
		Scene<s7_Final>(0f);
		// s7_Final's Start records this item's position, scale and rotation, to which nextItem
		// returns it.
		Sprite("item", -4f, -1.5f, order: 5).AddComponent<s7_drag>();
		Zone("col", 0.67f, -1.56f, 2f, 2f);
		GameObject freeTag = Sprite("free-tag", 0.67f, -0.3f, order: 6);
		// The price and free texts are children of the tag.
		Make("price", 0f, 0.2f, freeTag).AddComponent<tk2dTextMesh>();
		Make("free", 0f, -0.2f, freeTag).AddComponent<tk2dTextMesh>();
		Pointer("pointer_3", 0.67f, 0.6f);
	}

	// ---- parts shared by the scenes ----

	static GameObject Make(string name, float x, float y, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		// A null parent leaves the object at the root.
		go.transform.parent = parent?.transform;
		// The position is set after parenting, so x and y are relative to the parent.
		go.transform.localPosition = new Vector3(x, y, 0f);
		go.transform.localScale = new Vector3(1f, 1f, 1f);
		return go;
	}

	static GameObject Sprite(string name, float x, float y, GameObject parent = null, float alpha = 1f, int order = 0)
	{
		GameObject go = Make(name, x, y, parent);
		SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
		// The sprite is loaded under the object's own name, so objects that share a name share a
		// sprite.
		renderer.sprite = Resources.Load<Sprite>(name);
		// Alpha 0 hides a sprite while keeping it active and findable.
		renderer.color = new Color(1f, 1f, 1f, alpha);
		renderer.sortingOrder = order;
		return go;
	}

	static GameObject Scale(GameObject go, float scale)
	{
		// Scale 0 hides the object; z keeps 1.
		go.transform.localScale = new Vector3(scale, scale, 1f);
		return go;
	}

	static GameObject Button(string name, float x, float y, GameObject target, string message, int value = 0, bool enabled = true, GameObject parent = null)
	{
		// Buttons draw at order 30.
		GameObject go = Sprite(name, x, y, parent, order: 30);
		tk2dButton button = go.AddComponent<tk2dButton>();
		button.targetObject = target;
		button.TouchUp = message;
		button.value = value;
		button.enabled = enabled;
		return go;
	}

	/// <summary>A hint arrow, hidden until a script shows it, bobbing down and up.</summary>
	static GameObject Pointer(string name, float x, float y)
	{
		// Pointers start invisible at order 45, above the other pieces.
		GameObject go = Sprite(name, x, y, null, 0f, 45);
		go.AddComponent<DownArrowEffect>();
		return go;
	}

	static GameObject Particles(string name, GameObject parent = null)
	{
		GameObject go = Make(name, 0f, 0f, parent);
		go.AddComponent<ParticleSystem>();
		return go;
	}

	/// <summary>A drop zone: a box collider with CollisionScript on it.</summary>
	static GameObject Zone(string name, float x, float y, float width, float height, GameObject parent = null)
	{
		GameObject go = Make(name, x, y, parent);
		// The box is one unit deep.
		go.AddComponent<BoxCollider>().size = new Vector3(width, height, 1f);
		go.AddComponent<Rigidbody>();
		go.AddComponent<CollisionScript>();
		return go;
	}

	/// <summary>
	/// Clips are empty and carry only their name.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };

	static void Camera(float x)
	{
		GameObject go = Make("Main Camera", x, 0f);
		// The camera stands at z -10, in front of the pieces at z 0.
		go.transform.localPosition = new Vector3(x, 0f, -10f);
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
	}

	/// <summary>A conveyor belt's line animation and its three gears.</summary>
	static void Belt(string lines, string gears, float y)
	{
		// The line's Animator starts switched off.
		Sprite(lines, 0f, y).AddComponent<Animator>().enabled = false;
		GameObject holder = Make(gears, 0f, y);
		for (int i = 1; i <= 3; i++)
		{
			Sprite(gears + "_" + i, 3f * (i - 2), 0f, holder);
		}
	}

	/// <summary>The camera, the shared parts, and the scene's script on an object of its name.</summary>
	static T Scene<T>(float cameraX) where T : MonoBehaviour
	{
		Camera(cameraX);
		Common();
		// The object takes the script's type name, such as "s4_Fridge".
		return Make(typeof(T).Name, 0f, 0f).AddComponent<T>();
	}

	/// <summary>The sound manager, cheer particles and end effect that scenes 2 to 8 share.</summary>
	static void Common()
	{
		GameObject go = Make("SoundManager", 0f, 0f);
		SoundManager sound = go.AddComponent<SoundManager>();
		sound.effectSource = go.AddComponent<AudioSource>();
		sound.loopSource = go.AddComponent<AudioSource>();
		// Every public AudioClip field gets a clip named after the field; the two arrays are
		// filled below.
		foreach (FieldInfo field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
		{
			field.SetValue(sound, Clip(field.Name));
		}
		sound.arrayOfCheerUps = new[] { Clip("cheer1"), Clip("cheer2") };
		sound.arrayRandomSounds = new[] { Clip("random1"), Clip("random2") };
		Particles("task");
		// CollisionScript stops the weld's flare whenever two colliders part.
		Particles("flare");
		for (int i = 1; i <= 3; i++)
		{
			Particles("hit" + i);
		}
		// endtask carries both the particles and the sound that s7_Final plays at the end.
		Particles("endtask").AddComponent<AudioSource>().clip = Clip("endtask");
	}

	/// <summary>The "next" arrow: hidden at scale 0 until the scene ends, then it bobs.</summary>
	static void Next(GameObject target)
	{
		// LeftArrowEffect bobs from the position the arrow holds when its Start runs, and here it
		// starts switched off.
		GameObject next = Scale(Button("next", 6f, -3.5f, target, "next"), 0f);
		next.AddComponent<LeftArrowEffect>().enabled = false;
	}
}
