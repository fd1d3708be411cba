/// <summary>
/// Two values, one for each Android store: Google Play and Amazon.
/// </summary>
public enum AndroidStore
{
    GooglePlay,
    Amazon
}
