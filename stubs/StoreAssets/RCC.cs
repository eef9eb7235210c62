// Stand-in for Realistic Car Controller (RCC_CarControllerV3, RCC_WheelCollider, RCC_Camera,
// RCC_AICarController, RCC_SceneManager, RCC_Settings): holds values, simulates nothing. The car's
// live readings (SPEED, DIRECT, BOOST_, NOS_) are set by the host, as the car's physics would.
using UnityEngine;

public class RCC_WheelCollider : Component
{
	public float camber;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	/// <summary>The player car's speed in km/h.</summary>
	public static float SPEED;
	/// <summary>Driving direction: 1 forward, -1 reverse.</summary>
	public static int DIRECT = 1;
	/// <summary>True while the nitro boost is on.</summary>
	public static bool BOOST_;
	/// <summary>Nitro tank fill, 0 to 1.</summary>
	public static float NOS_;

	public bool canControl = true;
	public bool permanentGas;
	public float engineTorque = 2000f;
	public float brakeTorque = 2000f;
	public float tractionHelperStrength = 0.1f;
	public float NoS = 100f;

	/// <summary>Times HAND() (handbrake) and HAND2() were called.</summary>
	public int handCalls;
	public int hand2Calls;

	// The four wheels are made as children of the car the first time they are asked for, so a car
	// nobody wired still has them (a copy made by Instantiate keeps its own).
	[SerializeField] RCC_WheelCollider frontLeft, frontRight, rearLeft, rearRight;

	public RCC_WheelCollider FrontLeftWheelCollider { get { return Wheel(ref frontLeft, "FrontLeftWheelCollider"); } }
	public RCC_WheelCollider FrontRightWheelCollider { get { return Wheel(ref frontRight, "FrontRightWheelCollider"); } }
	public RCC_WheelCollider RearLeftWheelCollider { get { return Wheel(ref rearLeft, "RearLeftWheelCollider"); } }
	public RCC_WheelCollider RearRightWheelCollider { get { return Wheel(ref rearRight, "RearRightWheelCollider"); } }

	public void HAND() { handCalls++; }
	public void HAND2() { hand2Calls++; }

	RCC_WheelCollider Wheel(ref RCC_WheelCollider wheel, string wheelName)
	{
		if (wheel == null)
		{
			GameObject go = new GameObject(wheelName);
			go.transform.SetParent(transform, false);
			wheel = go.AddComponent<RCC_WheelCollider>();
		}
		return wheel;
	}

	// The player's car (tagged "Player") drives along its forward axis at SPEED km/h.
	private void Update()
	{
		if (CompareTag("Player"))
			transform.position = transform.position + transform.forward * (SPEED / 3.6f * Time.deltaTime);
	}
}

public class RCC_Camera : MonoBehaviour
{
	public RCC_CarControllerV3 playerCar;

	// As in RCC, the camera takes the vehicle registered as the player's (RCC_SceneManager) as its target.
	private void LateUpdate()
	{
		RCC_CarControllerV3 active = RCC_SceneManager.Instance.activePlayerVehicle;
		if (active != null && active != playerCar) playerCar = active;
		if (playerCar != null) transform.position = playerCar.transform.position;
	}
}

public class RCC_AICarController : MonoBehaviour
{
	public int currentWaypoint;
	public float REAL_SPD;
}

public class RCC_SceneManager
{
	static RCC_SceneManager instance;

	public static RCC_SceneManager Instance
	{
		get
		{
			if (instance == null) instance = new RCC_SceneManager();
			return instance;
		}
	}

	public RCC_CarControllerV3 activePlayerVehicle;
}

public class RCC_Settings
{
	public enum ControllerType { Keyboard, Mobile }
	public enum MobileController { TouchScreen, Gyro, SteeringWheel, Joystick }

	static RCC_Settings instance;

	public static RCC_Settings Instance
	{
		get
		{
			if (instance == null) instance = new RCC_Settings();
			return instance;
		}
	}

	public ControllerType controllerType;
	public MobileController mobileController;
}
