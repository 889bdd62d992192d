/*
 * Watches trigger volumes the vehicle passes through. Entering water marks it off-road, ends the
 * game through the GameManager, and starts a coroutine that checks once a second until play
 * resumes. Leaving water clears the flag. A turn-around trigger shows the turn-around object.
 */
using UnityEngine;
using System.Collections;

public class CheckCollisionWithWater : MonoBehaviour {
	public bool IsOffRoad = false;
    private void OnTriggerEnter(Collider other){
        if (other.transform.CompareTag("Water"))
        {
            IsOffRoad = true;
            OffRoad();
        }
        if (other.transform.CompareTag("TurnAround"))
        {
            GameManager.instance.TurnAroundGO.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.transform.CompareTag("Water"))
        {
            IsOffRoad = false;
        }
    }

    private void OffRoad()
    {
        GameManager.instance.GameOver(GameManager.GameOverType.OffRoad);
        StartCoroutine(WaitForRewind());
    }

    IEnumerator WaitForRewind()
    {
        while (GameManager.instance.state.currentState != GameManager.GameState.GameInProgress)
        {
            yield return new WaitForSeconds(1f);
        }
        // The vehicle may still be in water after the rewind, so the game is ended again and the
        // check repeats.
        if (IsOffRoad)
        {
            OffRoad();
        }
    }
}
