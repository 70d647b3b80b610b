public class NGUIScreen_Launch : NGUIScreen_Base
{
	public void DoStartupInit()
	{
		gameObject.SetActive(true);
	}
}
