/*
 * A Photon behaviour with no members; the tests check only whether it is enabled.
 */
using UnityEngine;

public class NetworkCharacter : Photon.MonoBehaviour {
}
