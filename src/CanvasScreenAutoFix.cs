/*
 * At Start, chooses how the CanvasScaler matches the screen: 0 (match width) for three listed
 * resolutions and 1 (match height) for all others. On those resolutions it also moves a few named
 * UI objects by 50 units.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasScreenAutoFix : MonoBehaviour {
	
    void Start () {
		

		Debug.Log("Screen.safeArea:" + Screen.safeArea);

        //UI画面調整
		//iPhone
		if( (Screen.width == 1125 && Screen.height == 2436) || (Screen.width == 1242 && Screen.height == 2688) || (Screen.width == 828 && Screen.height == 1792) ){
			//XもしくはXsの場合（画面サイズ/ 2436.0 x 1125.0）
			//広さを変えるように設定
			this.GetComponent<CanvasScaler>().matchWidthOrHeight = 0.0f;
			// Because canvasFlg is static and survives scene loads, the header moves down only
			// once per run; pBtn and gBtn move up on every Start.
			GameObject header = GameObject.Find("header");
			if(header && canvasFlg){
				canvasFlg = false;
				header.transform.localPosition = new Vector2(header.transform.localPosition.x,header.transform.localPosition.y - 50);
			}
			GameObject pBtn = GameObject.Find("pBtn");
			if(pBtn){
				pBtn.transform.localPosition = new Vector2(pBtn.transform.localPosition.x,pBtn.transform.localPosition.y + 50);
			}
			GameObject gBtn = GameObject.Find("gBtn");
			if(gBtn){
				gBtn.transform.localPosition = new Vector2(gBtn.transform.localPosition.x,gBtn.transform.localPosition.y + 50);
			}
		}else{
			//広さを変えないように設定
			this.GetComponent<CanvasScaler>().matchWidthOrHeight = 1.0f;
		}
    }
    public static bool canvasFlg = true;
}
