using UnityEngine;
using DG.Tweening;

/// <summary>
/// Logo intro of the first menu visit; when it ends the menu slides in and starts its animation.
/// </summary>
public class Logo : MonoBehaviour {

	public void StartLogo()
	{
		transform.localScale = new Vector3(0f, 0f, 1f);
		transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.OutElastic).OnComplete(() =>
		{
			transform.DOScale(new Vector3(0f, 0f, 1f), 0.5f).SetDelay(1f).SetEase(Ease.InOutBack).OnComplete(() =>
			{
				GameObject.Find("MainMenu").transform.DOLocalMove(new Vector3(0f, 0f, 0f), 1f).SetEase(Ease.OutBounce).OnComplete(() =>
				{
					GameObject.Find("MainMenu").GetComponent<MainMenu>().StartMenuObjects();
				});
			});
		});
	}
}
