/*
 * New rebuilds the LineRenderer with one vertex per segment in the local y-z plane. Curve A rises
 * linearly while z grows with the square of the index. The other is a parabolic arch over evenly
 * spaced z, peaking near segments/12 * ySpacing at the middle vertex.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GenerateRainbow : MonoBehaviour
{

	public int segments;
	public float zSpacing;
	public float ySpacing;
	public bool curveTypeA;
	
	virtual public void  New (){
	
		LineRenderer line = ((LineRenderer)(GetComponent((typeof(LineRenderer)))));
		line.SetVertexCount(segments);
		
		for (float i=0; i < segments; i+=1)
		{
			
			if(curveTypeA)
				line.SetPosition((int)i, new Vector3(0, i*ySpacing,i*i*zSpacing));
			else
				line.SetPosition((int)i, new Vector3(0, -i*(i-segments)/(3*segments)*ySpacing,i*zSpacing));
		}
	}
	virtual public void Main() {}
}
