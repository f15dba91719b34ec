/*
 * Holds only the ragdolled flag, which is set from outside.
 */
using UnityEngine;

public class RagdollHelper : MonoBehaviour {
	public bool ragdolled;
}
