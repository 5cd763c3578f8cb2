/*
 * Adds a highlight material to this object's renderer for two seconds and pulses its _Alpha on a
 * sine curve each frame. Afterwards it puts back the material array saved in Start.
 */
using UnityEngine;

[System.Serializable]
public class BlinkOutline : MonoBehaviour
{
	public float animPerCent;
	public float timeStart;
	public float timeDuration;
	public Material outlineMat;
	public Material[] oldMats; 
	
	// Use this for initialization
	public virtual void Start ()
	{
		animPerCent = 0;
		timeStart = Time.time;
		timeDuration = 2.0f;
		outlineMat = Resources.Load("Materials/highlight_none") as Material;
		oldMats = renderer.materials;   
        
		Material[] newMats = new Material[oldMats.Length + 1];
        for (int i = 0; i < oldMats.Length; i++)
		{
			newMats[i] = oldMats[i];
		}
        newMats[oldMats.Length] = outlineMat;
        renderer.materials = newMats;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if(Time.time - timeStart < timeDuration)
		{
			animPerCent = (Time.time - timeStart) / timeDuration;
			// One sine cycle over the two seconds: animPerCent 0 gives (−1+0.5)/3 ≈ −0.17, 0.5
			// gives (1+0.5)/3 = 0.5, and 1 returns to ≈ −0.17.
			outlineMat.SetFloat("_Alpha", (Mathf.Sin(animPerCent * 6.28f - 3.14f/2) + 0.5f) / 3);
		}
		else
			renderer.materials = oldMats;
	}
}
