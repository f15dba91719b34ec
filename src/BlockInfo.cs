/*
 * Sets up a track block: each child renderer gets a random material, animation can start after a
 * delay, and a trap gets a trigger collider. A player touching a checkpoint block while not
 * ragdolled records it as their checkpoint. A player leaving the trigger beyond the block's z plus
 * half its width earns five timer seconds and the trap reward, once, because the added trigger is
 * then destroyed.
 */
using UnityEngine;
using System.Collections;

public class BlockInfo : MonoBehaviour {
	public int width;
	public float yPos;
	public Material[] blockMaterials;
	
	public bool haveAnimation;
	public Animator anim;
	float speed;

	public bool isTrap;
	public int trapReward;
	BoxCollider boxCollider;
	
	public int delay;

	public bool isCheckPoint;
	
	void Start () {
		MeshRenderer[] rendererTmp = GetComponentsInChildren<MeshRenderer>();
		if(rendererTmp.Length>0){
			foreach(MeshRenderer r in rendererTmp){
				r.material = blockMaterials[Random.Range(0,blockMaterials.Length)];
			}
		}
		if(haveAnimation){
			// Level 1 reads the animation speed from the current wipeout track's trap speed; other
			// levels use a fixed 0.2.
			if (Application.loadedLevel == 1){
				anim.SetFloat("speed",GameController.Instance.wipeoutBlocks[GameController.Instance.wipeoutTrack].speedTraps);
			}else{
				anim.SetFloat("speed",0.2f);
			}
			
			anim.enabled = false;
			StartCoroutine("AnimationDelay");
		}
		
		if(isTrap){
			boxCollider = gameObject.AddComponent<BoxCollider>();
			boxCollider.isTrigger = true;
			boxCollider.size = new Vector3(boxCollider.size.x,16,width);
		}
	}

	IEnumerator AnimationDelay(){
		// delay counts tenths of a second, so 15 waits 1.5 s.
		yield return new WaitForSeconds(delay/10f);
		anim.enabled = true;
	}
	
	void OnCollisionEnter(Collision coll)
	{
		if (coll.gameObject.CompareTag("Player"))
		{
			PlayerController pc = coll.gameObject.GetComponent<PlayerController>();
			if(isCheckPoint && !pc.rHelper.ragdolled){
				coll.gameObject.GetComponent<PlayerController>().lastCheckPoint = transform;
			}
		}
	}
	
	void OnTriggerExit(Collider coll){
		if(coll.CompareTag("Player")){
			PlayerController pc =  coll.GetComponent<PlayerController>();
			if(coll.transform.position.z > transform.position.z+width/2 && !pc.rHelper.ragdolled){
				TrapPassed(pc);
			}
		}
	}
	
	void TrapPassed(PlayerController pc){
		Destroy(boxCollider);
		GameController.Instance.trackTimer+=5;
		GameController.Instance.money+=trapReward;
		GameController.Instance.uiManager.AddMoney(trapReward);
	}
}
