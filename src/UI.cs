/*
 * Scales and places GUITexture elements relative to the screen. Awake scales the pixel inset size
 * by the screen's ratio to 1920x1200. Update then sets the inset offset each frame to a percentage
 * of the screen width and height, negated for right or bottom anchors.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum MUIPrecision 
{
	Percentage = 0,
	Pixel = 1
}	

[System.Serializable]
public enum MUIxAnchor 
{
	Left = 0,
	Right = 1,
	Center = 2
}

[System.Serializable]
public enum MUIyAnchor 
{
	Top = 0,
	Bottom = 1,
	Center = 2
}

public static class GUIRelative 
{
	/// <summary>
	/// For example, a width of 1000, an offset of 0.1 and a Right anchor give -100. A Center anchor
	/// is treated like Left.
	/// </summary>
	public static float xPercentFrom(MUIxAnchor anchor, float width, float percentOffset) 
	{
		float target = width * percentOffset;
		
		if(anchor == MUIxAnchor.Right)
			target = -target;	
		return target;
		
	}

	public static float yPercentFrom(MUIyAnchor anchor, float height, float percentOffset) 
	{
		float target = height * percentOffset;		
		if(anchor == MUIyAnchor.Bottom)
			target = -target;

		return target;		
	}
}

[System.Serializable]
public class UI : MonoBehaviour 
{
	private GUITexture texture;
	
	public float xpercentage; // Percentage on screen horizontally.
	public float ypercentage; // Percentage on screen vertically.
	
	public MUIxAnchor anchorx; // Horizontal Anchor.
	public MUIyAnchor anchory; // Vertical Anchor.
	
	public object resolution;
	public float x;
	public float y;
	
	public void Awake() 
	{
		// Using GUITexture
		if(texture == null)
			texture = (GUITexture)transform.GetComponent(typeof(GUITexture));	
		
		resolution = new Vector2(Screen.width, Screen.height);
		// For example, a 960x600 screen gives 0.5 on both axes, which halves a 200x100 inset to
		// 100x50.
		x = Screen.width/1920f;
		y = Screen.height/1200f;
				
		Rect inset = texture.pixelInset;
		inset.width = texture.pixelInset.width*x;
		inset.height = texture.pixelInset.height*y;
		texture.pixelInset = inset;
	}
	
	
	public void Update() 
	{
		
		// Set pixel inset values to the anchored target offsets
		float xtarget = GUIRelative.xPercentFrom(anchorx, Screen.width, xpercentage);
		Rect inset = texture.pixelInset;
		// Only the offset is set here, so the width and height scaled in Awake are kept.
		inset.x = xtarget;
		
		float ytarget = GUIRelative.yPercentFrom(anchory, Screen.height, ypercentage);
		inset.y = ytarget;
		texture.pixelInset = inset;
	}
}
