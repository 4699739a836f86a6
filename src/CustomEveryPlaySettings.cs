/*
 * Exposes one Inspector-assigned EveryplaySettings field and has no logic.
 */
using UnityEngine;

public class CustomEveryPlaySettings : MonoBehaviour {

	public EveryplaySettings themeSpecificSettings;
}
