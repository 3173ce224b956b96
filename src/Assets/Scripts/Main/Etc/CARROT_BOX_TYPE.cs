/// <summary>
/// NO is -1; COINS and GADGET are 0 and 1.
/// </summary>
public enum CARROT_BOX_TYPE
{
    NO = -1,
    COINS,
    GADGET
}
