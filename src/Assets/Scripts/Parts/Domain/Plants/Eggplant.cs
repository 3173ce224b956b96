/// <summary>
/// Plant whose PlantParameter values are all zero; other behaviour is BasePlant's.
/// </summary>
public class Eggplant : BasePlant
{
    public override void Init()
    {
        param = new PlantParameter(0, 0, 0, 0, 0);
        base.Init();
    }
}
