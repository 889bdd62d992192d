/*
 * On a pointer click, requests a video ad and adds one coin to the game's total through its
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using WelbeVel;
using CnControls;
public class GetFreeCointButton : MonoBehaviour, IPointerClickHandler {

	public void OnPointerClick (PointerEventData eventData)
	{
		// The coin is added only when the ad handler calls this callback, not when the click
		// happens.
		Singleton<VideoAdHandler>.instance.ShowAdvertisement(() => {
			Singleton<GameData>.instance.totalCoins++;
		});
	}
}
