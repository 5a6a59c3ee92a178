/// <summary>
/// ToString gives store product ids; each tip pack's value equals its tip count.
/// </summary>
public enum ProductName
{
    r8_remove_ad = 0,
    r8_2_tips = 2,
    r8_5_tips = 5,
    r8_8_tips = 8,
}
