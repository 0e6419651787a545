// Stand-in for the game's FPSCamera: Enable does nothing here.
public class FPSCamera
{
    public float m_punchAmountMax;
    public void Enable() { }
}
