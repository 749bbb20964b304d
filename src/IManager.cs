/// <summary>
/// Implemented by the manager on each menu's main camera; BotonMenu, BotonOpciones and AndroidBackButton
/// find it there and send it the menu's left, right, continue and back presses.
/// </summary>
public interface IManager {
	void pressedLeft(int value = 0);
	void pressedRight(int value = 0);
	void pressedContinue();
	void pressedBack();
}
