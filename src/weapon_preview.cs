/*
 * Runs a weapon animation preview from on-screen buttons. Each button plays clips on the target
 * object, and some actions use coroutines that wait before starting the next clip. The shared
 * flags zoomIn, zoomStart and unZoom connect the aim actions to Update, which moves this object's
 * camera field of view by one degree per frame toward a zoomed or unzoomed value. Actions other
 * than aiming set the view back to 50 degrees and mark the weapon as not aimed, so an aim
 * coroutine that is still waiting stops early. Aiming only happens while playerview is true, and
 * switchview toggles which renderers are visible.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class weapon_preview : MonoBehaviour
{
	public GameObject[] pumplist;
	public GameObject target;
	public Camera mainCamera;
	public int pumpnumber=0;
	public bool drawed=true;
	public bool playerview=true;
	public bool zoomStart;
	public bool zoomIn=true;
	public bool unZoom;
	
	// Update is called once per frame
	public virtual void  Update (){
		// Narrows one degree per frame. Starting from 50, it stops after 20 frames at 30, the
		// first value below 31.
		if(zoomStart){//ads zoom in
			camera.fieldOfView-=1;
			if(camera.fieldOfView<31){
				zoomStart=false;
			}
		}
		
		// Widens one degree per frame. Starting from 30, it stops at 50, the first value above
		// 49.1.
		if(unZoom){//ads zoom out
			camera.fieldOfView+=1;
			if(camera.fieldOfView>49.1f){
				unZoom=false;
			}
		}
	}
	
	public virtual void  OnGUI (){
		
		if(GUI.Button(new Rect(10f,10f,120f,25f),"random fire (3)")){
			StartCoroutine(fire());
		}
		if(GUI.Button(new Rect(140f,10f,70f,25f),"reload")){
			reload();
		}
		if(GUI.Button(new Rect(220f,10f,115f,25f),"draw/holster ")){
			StartCoroutine(drawholster());
		}
		if(GUI.Button(new Rect(345f,10f,30f,25f),"run ")){
			run();
		}
		if(GUI.Button(new Rect(385f,10f,110f,25f),"Aim in & out")){
			StartCoroutine(aimInOut());
		}
		if(GUI.Button(new Rect(505f,10f,80f,25f),"Aim shot")){
			StartCoroutine(aimshot());
		}
		if(GUI.Button(new Rect(595f,10f,130f,25f),"player/world model")){
			switchview();
		}
	}
	
	
	public virtual IEnumerator  fire (){
		camera.fieldOfView=50;
		zoomStart=false;
		zoomIn=true;
		target.animation.Play("fire");
		
		yield return new WaitForSeconds(0.3f);
		// Plays the pump clip named after the current pumplist entry. pumpnumber wraps back to 0
		// after reaching 2, so only the first two entries take turns.
		target.animation.Play(pumplist[pumpnumber].name);
		pumpnumber+=1;
		if(pumpnumber==2)pumpnumber=0;
		yield return new WaitForSeconds(0.8f);
		target.animation.Play("idle");
	}
	
	
	public virtual void  reload (){
		camera.fieldOfView=50;
		zoomStart=false;
		zoomIn=true;
		target.animation.Play("reloadStart");
		target.animation.CrossFade("reloadCycle",0.65f);
	}
	
	
	public virtual void  run (){
		camera.fieldOfView=50;
		zoomStart=false;
		zoomIn=true;
		target.animation.Play("runStart");
		target.animation.CrossFade("running",0.5f);
	}
	
	
	public virtual IEnumerator  aimInOut (){
		if(zoomIn&&playerview){
			target.animation.Play("aimIn");
			zoomIn=false;
			yield return new WaitForSeconds(0.5f);
			// While waiting, reload, run, fire, draw/holster or an aim-out can set zoomIn back to
			// true. Leaving here stops the camera from zooming in after the aim was cancelled.
			if(zoomIn)yield break;
			zoomStart=true;
			animation.Play("camAimIn");
		}
		else if(!zoomIn&&playerview){
			target.animation.Play("aimOut");
			zoomIn=true;
			unZoom=true;
			animation.Play("camAimOut");
		}
	}
	
	
	public virtual IEnumerator  drawholster (){
		camera.fieldOfView=50;
		zoomStart=false;
		zoomIn=true;
		// Holstering finishes at once. Drawing waits 1.3 seconds and then goes back to idle.
		if(drawed==true) {
			target.animation.Play("holster");
			drawed=false;
		} else {
			target.animation.Play("draw");
			drawed=true;
			yield return new WaitForSeconds(1.3f);
			target.animation.Play("idle");
		}
	}
	
	
	public virtual IEnumerator  aimshot (){
		if(!zoomIn&&playerview){
			target.animation.Play("aimFire");
			target.animation.CrossFade("aimPump",0.2f);
		}
		else if(zoomIn&&playerview){
			target.animation.Play("aimIn");
			zoomIn=false;
			yield return new WaitForSeconds(0.5f);
			// This is the same cancel check as in aimInOut; without it, a cancelled aim would
			// still zoom and fire.
			if(zoomIn)yield break;
			zoomStart=true;
			animation.Play("camAimIn");
			yield return new WaitForSeconds(0.75f);
			target.animation.Play("aimFire");
			target.animation.CrossFade("aimPump",0.2f);
		}
	}
	
	
	public virtual void  switchview (){
		// The world model shows only SG_HP; the player view shows hands, shell and SGmesh instead.
		if(playerview==true) {
			GameObject.Find("SG_HP").renderer.enabled=true;
			GameObject.Find("hands").renderer.enabled=false;
			GameObject.Find("shell").renderer.enabled=false;
			GameObject.Find("SGmesh").renderer.enabled=false;
			playerview=false;
		} else {
			GameObject.Find("SG_HP").renderer.enabled=false;
			GameObject.Find("hands").renderer.enabled=true;
			GameObject.Find("shell").renderer.enabled=true;
			GameObject.Find("SGmesh").renderer.enabled=true;
			playerview=true;
		}
	}
}
