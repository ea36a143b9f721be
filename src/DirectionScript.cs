using UnityEngine;

/// <summary>
/// Points the time-trial arrows at a parking spot.
/// </summary>
public class DirectionScript : MonoBehaviour {
	
	public GameObject[] arrows;

	/// <summary>
	/// Shows arrow n and hides the others.
	/// </summary>
	public void activateArrows(int n){
		for (int i = 0; i < arrows.Length; i++){
			arrows[i].SetActive(i == n);
		}
	}
}
