/// <summary>
/// Inspector choice of where TsAdsManager puts the banner.
/// </summary>
public enum AMPosition {
	Top,
	Bottom
}
