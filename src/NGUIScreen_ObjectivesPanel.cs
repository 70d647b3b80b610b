using UnityEngine;

public class NGUIScreen_ObjectivesPanel : NGUIScreen_Base
{
	public GameObject objectivesCenterObj;
}
