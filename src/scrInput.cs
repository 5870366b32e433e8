/*
 * Maps four control slots (up, down, left, right) to keyboard keys and joystick inputs and answers
 * queries through the static getInput, which other scripts call each frame. Update also scans
 * every listed key, joystick axis and joystick button and logs any that fire, so the log shows the
 * name each input produces. Axis names must exist in Unity's Input Manager, since Input.GetAxis
 * fails on unknown names.
 */
using UnityEngine;
using System.Collections.Generic;

public class scrInput : MonoBehaviour {
	
	//Keyboard Key IDs
	public KeyCode[] keyID=
	{
		KeyCode.A,
		KeyCode.B,
		KeyCode.C,
		KeyCode.D,
		KeyCode.E,
		KeyCode.F,
		KeyCode.G,
		KeyCode.H,
		KeyCode.I,
		KeyCode.J,
		KeyCode.K,
		KeyCode.L,
		KeyCode.M,
		KeyCode.N,
		KeyCode.O,
		KeyCode.P,
		KeyCode.Q,
		KeyCode.R,
		KeyCode.S,
		KeyCode.T,
		KeyCode.U,
		KeyCode.V,
		KeyCode.W,
		KeyCode.X,
		KeyCode.Y,
		KeyCode.Z,
		KeyCode.Alpha0,
		KeyCode.Alpha1,
		KeyCode.Alpha2,
		KeyCode.Alpha3,
		KeyCode.Alpha4,
		KeyCode.Alpha5,
		KeyCode.Alpha6,
		KeyCode.Alpha7,
		KeyCode.Alpha8,
		KeyCode.Alpha9,
		KeyCode.UpArrow,
		KeyCode.DownArrow,
		KeyCode.LeftArrow,
		KeyCode.RightArrow,
		KeyCode.Return,
		KeyCode.Space,
		KeyCode.LeftControl,
		KeyCode.RightControl,
		KeyCode.LeftCommand,
		KeyCode.RightCommand,
		KeyCode.LeftShift,
		KeyCode.RightShift,
		KeyCode.LeftAlt,
		KeyCode.RightAlt,
		KeyCode.Comma,
		KeyCode.Period,
		KeyCode.Slash,
		KeyCode.Semicolon,
		KeyCode.Quote,
		KeyCode.Tab,
		KeyCode.LeftBracket,
		KeyCode.RightBracket,
		KeyCode.Backslash,
		KeyCode.BackQuote,
		KeyCode.Minus,
		KeyCode.Equals,
		KeyCode.Backspace,
		KeyCode.Delete,
		KeyCode.Clear
	};
	
	//Joystick String IDs
	public string[] joyID=
	{
		"JoystickUp",
		"JoystickDown",
		"JoystickLeft",
		"JoystickRight",
		
		"Joystick3L",
		"Joystick3R",
		"Joystick4U",
		"Joystick4D",
		
		"JoystickButton0",
		"JoystickButton1",
		"JoystickButton2",
		"JoystickButton3",
		
		"JoystickButton4",
		"JoystickButton5",
		"JoystickButton6",
		"JoystickButton7",
		
		"JoystickButton8",
		"JoystickButton9",
		"JoystickButton10",
		"JoystickButton11",
		
		"JoystickButton12",
		"JoystickButton13",
		"JoystickButton14",
		"JoystickButton15",
		
		"JoystickButton16",
		"JoystickButton17",
		"JoystickButton18",
		"JoystickButton19"
	};
	
	/// <summary>
	/// The first joyAxes entries of joyID are read as axes and the rest as buttons, so this count
	/// must match where the axis names end in joyID.
	/// </summary>
	public int joyAxes=8;
	//Controller Button ID Defaults
	public static KeyCode[] ctrlKeyDefaults=
	{
		KeyCode.UpArrow,
		KeyCode.DownArrow,
		KeyCode.LeftArrow,
		KeyCode.RightArrow	
	};
	
	//Controller Button ID Instance
	public static KeyCode[] ctrlKey=ctrlKeyDefaults;
	
	//Controller Button ID Defaults
	public static string[] ctrlJoyDefaults=
	{
		"JoystickUp",
		"JoystickDown",
		"JoystickLeft",
		"JoystickRight"	
	};
	
	//Controller Button ID Instance
	public static string[] ctrlJoy=ctrlJoyDefaults;
	
	//Joystick Button Associations
	public static Dictionary<string, KeyCode> joyBtn= new Dictionary<string, KeyCode>()
	{
		{ "JoystickButton0", KeyCode.JoystickButton0 },
		{ "JoystickButton1", KeyCode.JoystickButton1 },
		{ "JoystickButton2", KeyCode.JoystickButton2 },
		{ "JoystickButton3", KeyCode.JoystickButton3 },
		{ "JoystickButton4", KeyCode.JoystickButton4 },
		{ "JoystickButton5", KeyCode.JoystickButton5 },
		{ "JoystickButton6", KeyCode.JoystickButton6 },
		{ "JoystickButton7", KeyCode.JoystickButton7 },
		{ "JoystickButton8", KeyCode.JoystickButton8 },
		{ "JoystickButton9", KeyCode.JoystickButton9 },
		
		{ "JoystickButton10", KeyCode.JoystickButton10 },
		{ "JoystickButton11", KeyCode.JoystickButton11 },
		{ "JoystickButton12", KeyCode.JoystickButton12 },
		{ "JoystickButton13", KeyCode.JoystickButton13 },
		{ "JoystickButton14", KeyCode.JoystickButton14 },
		{ "JoystickButton15", KeyCode.JoystickButton15 },
		{ "JoystickButton16", KeyCode.JoystickButton16 },
		{ "JoystickButton17", KeyCode.JoystickButton17 },
		{ "JoystickButton18", KeyCode.JoystickButton18 },
		{ "JoystickButton19", KeyCode.JoystickButton19 }
	};
	
	void Update() {
		setKey();
		setJoy();
	}

	//Checks for input of any joystick axes or buttons
	private void setJoy() {		
		for(int i=0; i<joyID.Length; i++)
		{
			if(i<joyAxes)
			{
				// Axes are logged only at exactly full deflection, 1; the negative end of an axis
				// is not logged.
				if(Input.GetAxis(joyID[i])==1)
				{
					Debug.Log(joyID[i]);
				}
			}
			else
			{
				// Button names are looked up in joyBtn, which throws KeyNotFoundException for a
				// name it lacks.
				if(Input.GetKeyDown(joyBtn[joyID[i]]))
				{
					Debug.Log(joyID[i]);					
				}
			}
		}
	}
	
	//Checks for KeyDown and logs the according ID
	private void setKey() {
		// Logs every listed key pressed this frame, each press once through GetKeyDown.
		for(int i=0; i<keyID.Length; i++)
		{
			if(Input.GetKeyDown(keyID[i]))
			{
				Debug.Log(keyID[i]);
			}
		}
	}

	//Returns the specific input that is stored in the ctrlKey and ctrlJoy arrays
	public static float getInput(int id) {
		// id picks a slot, 0 to 3, in ctrlKey and ctrlJoy, which start out as the same array
		// objects as their Defaults, so changing an element of one changes the other. The keyboard
		// is checked first and always gives full strength.
		if(Input.GetKey(ctrlKey[id]))
		{
			return 1;
		}
		
		// A name containing "Button" is treated as a joystick button giving 1 while held; any
		// other name is read as an axis.
		if(ctrlJoy[id].Contains("Button"))
		{
			if(Input.GetKey(joyBtn[ctrlJoy[id]]))
			{
				return 1;
			}
		}
		else if(Input.GetAxis(ctrlJoy[id])>0)
		{
			// Only the positive side of an axis counts: 0.6 returns 0.6, while -0.6 falls through
			// to 0.
			return Input.GetAxis(ctrlJoy[id]);
		}
		
		return 0;
	}
}
