/// <summary>
/// Something a state runs each frame; answers false once it is finished.
/// </summary>
public interface DNLogicObject
{
	bool UpdateLogic(float dt);
}
