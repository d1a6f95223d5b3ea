// Stand-in for Photon (PUN): only the members the scripts call, on one client with no server.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Photon {
	public class MonoBehaviour : UnityEngine.MonoBehaviour {
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}

public enum PhotonTargets { All }

public static class PhotonNetwork {
	// Set by the host: one client is master
	public static bool isMasterClient = true;
}

public class PhotonView : UnityEngine.MonoBehaviour {
	public bool isMine = true;

	// Calls the [RPC] method of that name on this object's components right away
	public void RPC (string methodName, PhotonTargets target, params object[] parameters) {
		foreach (Component c in gameObject.components) {
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.IsDefined(typeof(RPC)))
				m.Invoke(c, parameters);
		}
	}
}

// Read back in the order written
public class PhotonStream {
	public bool isWriting;
	List<object> values = new List<object>();
	int read;

	public void SendNext (object value) { values.Add(value); }
	public object ReceiveNext () { return values[read++]; }
}

public class PhotonMessageInfo { }
