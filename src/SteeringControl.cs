/*
 * Draws an on-screen steering wheel and turns it by the angle a finger sweeps around the wheel's
 * centre. Update tracks one finger through fingerid and adds each frame's angle change to
 * finalangle, clamped to ±360. It sets TouchControl.controle_active while the wheel is touched.
 * When the finger leaves or lifts, returning lets finalangle spring back to zero. OnGUI rotates
 * the wheel texture by finalangle and stores it in x as a fraction of a full turn.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SteeringControl : MonoBehaviour {
		public Texture2D wheel;
		public Rect    rect;
		public Rect    touchrect;
		public Vector2 pivotpoint;
		public Vector2 tpos1;
		public Vector2 tpos2;
		public float   finalangle  = 0.0f;
		public float   angletpos1   = 0.0f;
		public float   angletpos1final  = 0.0f;
		public float   angletpos2  = 0.0f;
		public float   angletpos2final  = 0.0f;
		public float   angletpos3final  = 0.0f;
		public bool    returning  = false;
		public float   factor    = 1.0f;
		/// <summary>
		/// A value of -1 means no finger currently owns the wheel.
		/// </summary>
		public int     fingerid  = -1;	
		public float x = 0;
		
	
	public void Start () {
			
	}
	
	/// <summary>
	/// The second check overrides the first, so a screen of 800x300 gets the small layout because
	/// its height is below 321.
	/// </summary>
	public void Awake() {
			Input.multiTouchEnabled = true;
				// Heres my total and complete cludge for a variable GUI system
				if(Screen.width > 480 || Screen.height > 320){
					rect = new Rect(20, Screen.height - 300, 280, 280);
					touchrect = new Rect(10, Screen.height - 315, 300, 300);
				}
				
				if(Screen.width < 481 || Screen.height < 321){
					rect = new Rect(20, Screen.height - 165, 160, 160);
					touchrect = new Rect(15, Screen.height - 175, 175, 175);
				}		
	}
	
	// Update is called once per frame
	public void Update () {
			pivotpoint = new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2);
			if(returning == true){
				// Springs back toward zero at 250 degrees per second.
				finalangle = Mathf.MoveTowards(finalangle, 0, 250 * Time.deltaTime);
			}
			
	    	foreach (Touch t in Input.touches){ 
	    			var pos = t.position;
					// Flips y because touch coordinates start at the bottom while GUI rects start
					// at the top.
					Vector2 pos2 = new Vector2(t.position.x , Screen.height - pos.y);
				
	    			if((t.phase == TouchPhase.Began) && touchrect.Contains(pos2)) {
					TouchControl.controle_active = true;
	    				returning = false;
	    				tpos1 = pos2;
	    				fingerid = t.fingerId;
	    				Vector2 pvt = tpos1 - pivotpoint;
	    				angletpos1 = Mathf.Atan2(pvt.y, pvt.x) * Mathf.Rad2Deg;
	    			
	    				// Maps atan2's -180..180 range onto 0..360.
	    				if(angletpos1 < 0){
	    					angletpos1 = 360 + angletpos1;
	    				} 
						
	    				angletpos1final = angletpos1;
	    			}

	    			if((t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary) && (touchrect.Contains(pos2)) && (t.fingerId == fingerid)) {
						TouchControl.controle_active = true;
	    				tpos2 = pos2;
	    				Vector2 pvt = tpos2 - pivotpoint;
	    				angletpos2 = Mathf.Atan2(pvt.y, pvt.x) * Mathf.Rad2Deg;
	    			
	    				if(angletpos2 < 0){
	    					angletpos2 = 360 + angletpos2;
	    				} 
						angletpos2final = angletpos2;
	    			
	    				// Wraps the frame's change into -180..180 so that crossing the 0/360 seam
	    				// is not read as a near-full turn. For example, a move from 350 to 10
	    				// gives -340, which is corrected to +20.
	    				angletpos3final = (angletpos2final - angletpos1final);
	    			
	    				if(angletpos3final > 180.0f){
	    					angletpos3final = angletpos3final - 360.0f;
	    				}
	    			
	    				if(angletpos3final < -180.0f){
	    					angletpos3final = angletpos3final + 360.0f;
	    				}
	    				
	    				finalangle = finalangle + angletpos3final * factor;
	    				// The next frame measures from this angle, so each frame adds only its new
	    				// sweep.
	    				angletpos1final = angletpos2final;
	    				finalangle = Mathf.Clamp(finalangle, -360, 360);
					}	
	    			
					
	    			if(!(t.phase == TouchPhase.Canceled || t.phase ==  TouchPhase.Ended)){	    
	    				// A tracked finger dragged outside touchrect releases the wheel.
	    				if(t.fingerId == fingerid && !touchrect.Contains(pos2)){
	    					fingerid = -1;
	    					returning = true;
	    				}
	    				
	    				// A free finger inside touchrect takes over. Its start angle stays in
	    				// -180..180, and the wrap above absorbs the 360 offset.
	    				if(fingerid < 0 && touchrect.Contains(pos2)){
							TouchControl.controle_active = true;
	    					returning = false;
	    					fingerid = t.fingerId;
	    					angletpos1final = Mathf.Atan2(pos2.y - pivotpoint.y, pos2.x - pivotpoint.x) * Mathf.Rad2Deg;
	   					}
	    		
	    			}		
	    		
	    			if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled){
	    				// Any ending touch inside touchrect releases the wheel, whichever finger
	    				// it belongs to.
	    				if((t.fingerId == fingerid && touchrect.Contains(pos2)) || touchrect.Contains(pos2)){
	    					fingerid = -1;
	    					returning = true;
	    				}
	    			}	    				
	  
	  
   		 }
	}
	
	public void OnGUI () {
		
			Matrix4x4 mat = GUI.matrix;
			GUIUtility.RotateAroundPivot(finalangle, pivotpoint);
			GUI.DrawTexture(rect, wheel);
			GUI.matrix = mat;
			// For example, a finalangle of 90 gives an x of 0.25.
			x = finalangle /360;
	}
}
