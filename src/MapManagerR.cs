using UnityEngine;

/// <summary>
/// The chosen map (1-based, as the scene names "map1".."map4") and each map's player start point.
/// </summary>
public class MapManagerR
{
	public int curMapIndex = 1;
	public GameObject[] maps;
	public Vector3[] startPoints = {
		new Vector3(0f, 1f, 0f),
		new Vector3(10f, 1f, -20f),
		new Vector3(-15f, 1f, 5f),
		new Vector3(5f, 1f, 30f),
	};

	public void SetCurMapIndex(int curMapIndex)
	{
		this.curMapIndex = curMapIndex;
	}

	public void setMapsRref(GameObject[] maps)
	{
		this.maps = maps;
	}
}
