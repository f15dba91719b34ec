/*
 * Data holder for the player's ragdoll helper and the last recorded checkpoint transform.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	public RagdollHelper rHelper;
	public Transform lastCheckPoint;
}
