using UnityEngine;

/// <summary>
/// Receives scene-load messages without acting on them.
/// </summary>
public class bannerad : MonoBehaviour {

// Use this for initialization
void Start () {

}

void OnLevelWasLoaded(){

}

// Update is called once per frame
void Update () {

}
}
