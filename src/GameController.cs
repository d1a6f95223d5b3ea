using UnityEngine;

public class GameController : MonoBehaviour {

	public static GameController instance;

	public GameStatus status;

	// Inputs
	public float xInput;
	public float yInput;
	public float shootInput;
	public float passInput;

	void Awake () {
		instance = this;
	}

	// Update is called once per frame
	void Update () {
		xInput = Input.GetAxis("Horizontal");
		yInput = Input.GetAxis("Vertical");
		shootInput = getButtonInput("Fire1", shootInput);
		passInput = getButtonInput("Fire2", passInput);
	}

	// 1 while held, 2 once released after a hold, until PlayerController sets it back to 0
	float getButtonInput(string button, float input){
		if (Input.GetButton(button))
			return 1f;
		if (input == 1f)
			return 2f;
		return input;
	}

	// Calls the method of target after those seconds
	public static void executeInSeconds(MonoBehaviour target, string method, float seconds){
		target.Invoke(method, seconds);
	}
}
