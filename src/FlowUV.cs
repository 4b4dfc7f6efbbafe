using UnityEngine;


/// <summary>
/// Scrolls this renderer's texture by offsetting its UV coordinates over time, so it moves at a
/// steady rate.
/// </summary>
public class FlowUV : MonoBehaviour 
{
	//背景流动速度
	public float SpeedX;
	public float SpeedY;
	 
	private Material m_MainMaterial;

	// Use this for initialization
	void Start () 
	{
		m_MainMaterial = GetComponent<Renderer> ().material;
	}
	
	// Update is called once per frame
	void Update () 
	{	
		// The offset grows with Time.time; with SpeedX 0.1, after 10 s it is 1.0, one full wrap on
		// a repeating texture.
		m_MainMaterial.mainTextureOffset = new Vector2 (Time.time * SpeedX, Time.time * SpeedY);
	}
}
