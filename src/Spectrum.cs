using UnityEngine;

/// <summary>
/// On the Main Camera; Countdown turns it off once the finish line shows.
/// </summary>
public class Spectrum : MonoBehaviour {
}
