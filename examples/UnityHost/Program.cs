// Does Unity's part and no more: makes the GameManager, sends it Start, then the focus loss and the
// quit, as the engine does.
using BrivaRix.NorteFen;

GameManager manager = GameManager.Instance;
manager.gameObject.SendMessage("Start");
manager.gameObject.SendMessage("OnApplicationFocus", false);
manager.gameObject.SendMessage("OnApplicationQuit");
