/// <summary>
/// Only RAGE is named here, with the fixed value 2.
/// </summary>
public enum DraculaSapeakersSounds
{
    RAGE = 2
}
