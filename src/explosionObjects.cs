/*
 * Resolves an item's collisions. Hitting an object whose name starts with "chest" adds that
 * chest's addNum to the shared bomb or shake count and raises the item-get alert. Any hit on an
 * object not named "jump…" plays a sound chosen by itemType, explodes if isExplosion is set, then
 * hides the item and destroys it.
 */
using UnityEngine;
using PicaVoxel;

public class explosionObjects : MonoBehaviour {
	Exploder myExp;
	SphereCollider myScol;
	public TrailRenderer myTrail;
	public MeshRenderer myRenderer;

	public int itemType;

	public bool isExplosion = true;

	// Use this for initialization
	void Start () {
		if(isExplosion){
			myExp = GetComponent<Exploder>();
		}
		myScol = GetComponent<SphereCollider>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter(Collision col){
		if(col.gameObject.name.StartsWith("chest")){
			treasureScript tsk = col.gameObject.GetComponent<treasureScript>();
			
			if(tsk.treasureType == 0){
				varMan.toolsRestBomb += tsk.addNum;
			}else if(tsk.treasureType == 1){
				varMan.toolsRestShake += tsk.addNum;
			}
			if(tsk.addNum>0){
				varMan.showItemGetAlert = true;
			}
			// Zeroing addNum means later hits on the same chest add nothing and raise no alert.
			tsk.addNum = 0;
			
		}
		if(col.gameObject.name.StartsWith("jump")){
			if(itemType==0){
				SoundManager.Instance.PlaySE(9);
			}else if(itemType==1){
				SoundManager.Instance.PlaySE(7);
			}else if(itemType==2){
				SoundManager.Instance.PlaySE(7);
			}
			
		}else{
			if(itemType==0){
				SoundManager.Instance.PlaySE(9);
			}else if(itemType==1){
				SoundManager.Instance.PlaySE(10);
			}else if(itemType==2){
				SoundManager.Instance.PlaySE(7);
			}
			if(isExplosion){
				myExp.Explode();
			}
			// The collider is switched off first, so the item causes no further collisions during
			// the 0.5 second wait before Destroy.
			myScol.enabled = false;
			
			if(myRenderer!=null){
				myRenderer.enabled = false;
				myTrail.enabled = false;
			}
			Destroy(gameObject,0.5f);
		}
		
	}
}
