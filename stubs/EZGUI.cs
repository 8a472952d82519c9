// Replacement for the GUI kit the game was built with (not the kit's code): the controls the scripts
// use, written from their calls. Nothing is drawn; Tap is what a person's tap does.
using UnityEngine;

public interface IUIObject
{
	object Data { get; set; }
}

public delegate void EZValueChangedDelegate(IUIObject obj);

/// <summary>
/// A control: size, data, hidden and enabled flags, and the delegate a tap calls.
/// </summary>
public class UIControl : MonoBehaviour, IUIObject
{
	public float width = 100;
	public float height = 100;
	public bool controlIsEnabled = true;
	bool hidden;
	EZValueChangedDelegate changed;

	public object Data { get; set; }

	public void SetSize(float newWidth, float newHeight)
	{
		width = newWidth;
		height = newHeight;
	}

	public void Hide(bool hide)
	{
		hidden = hide;
	}

	public bool IsHidden()
	{
		return hidden;
	}

	public void SetValueChangedDelegate(EZValueChangedDelegate del)
	{
		changed = del;
	}

	public virtual void Tap()
	{
		if(changed != null)
			changed(this);
	}
}

public class UIButton : UIControl
{
}

/// <summary>
/// A toggle with named states; a tap moves to the next state before the delegate is called.
/// </summary>
public class UIStateToggleBtn : UIControl
{
	public string[] states = { "State 0", "State 1" };
	public int StateNum;

	public string StateName { get { return states[StateNum]; } }

	public void SetToggleState(string stateName)
	{
		int index = System.Array.IndexOf(states, stateName);
		if(index >= 0)
			StateNum = index;
	}

	public override void Tap()
	{
		StateNum = (StateNum + 1) % states.Length;
		base.Tap();
	}
}

public class UIProgressBar : UIControl
{
	public float Value;
}

public class SpriteText : MonoBehaviour
{
	public string Text = "";
	public float characterSize = 32;

	public void SetCharacterSize(float size)
	{
		characterSize = size;
	}
}
