// the player whose details are being viewed
public class OtherPlayerData
{
    public int MenPai;
    public int Sex;
}
