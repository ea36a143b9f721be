/*
 * Puts the promo image cached by Inters_YoyoImageCache on this renderer and plays YoyoTyreRoll, or
 * hides yoyoObject if the image was not ready.
 */
using UnityEngine;
using System.Collections;

public class Inter_YoyoHeadImage : MonoBehaviour {

	public GameObject yoyoObject;
	
	Texture MyTexture;

	void  Start (){
		// The flag is checked only once, in Start, so an image that finishes loading later is not
		// picked up here.
		if (Inters_YoyoImageCache.bUrlLoad == true)
		{
		MyTexture = Inters_YoyoImageCache.wwwUrl.texture;
       	renderer.material.mainTexture = MyTexture;
		
		StartCoroutine("YoyoBegin");
		}
		else{
			yoyoObject.gameObject.SetActive(false);
		}
	}

	IEnumerator YoyoBegin(){
				yoyoObject.animation.Play("YoyoTyreRoll");
				yield return new WaitForSeconds(2.5f);
	}



}
