/// <summary>
/// Window ids used with WindowManager; None is zero.
/// </summary>
public enum WindowName
{
    None = 0,
    Window_Start = 1,
    Window_Bag = 2,
    Window_Tips = 3,
    Window_Chat = 4,
}
