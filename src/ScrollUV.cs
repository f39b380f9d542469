/*
 * Scrolls the renderer's main texture offset continuously, moving it by elapsed game time times a
 * separate speed for each axis.
 */
using UnityEngine;

[System.Serializable]
public class ScrollUV : MonoBehaviour
{
	public float scrollSpeed_X=0.5f;
	public float scrollSpeed_Y=0.5f;

	public virtual void  Update (){
		var offset_X = Time.time * scrollSpeed_X;
		var offset_Y = Time.time * scrollSpeed_Y;
		
		renderer.material.mainTextureOffset = new Vector2(offset_X,offset_Y);
	}
	
	
}
