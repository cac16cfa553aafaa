/// <summary>
/// Inspector choice of the store account whose publisher search TsAdsManager.LoadMoreFun opens.
/// </summary>
public enum AccountName {
	KidsFunStudio,
	DorralorStudio,
	DoctorsFunStudio,
	LittleChampStudio,
	Top3DGamers,
	ExtremeLogics,
	RenbeBex
}
