/// <summary>
/// What the current mission has counted.
/// </summary>
public class DataMissionManager : SingletonMono<DataMissionManager>
{
    public int numberhat;
}
