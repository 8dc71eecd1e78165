/*
 * Output flags as single bits (1, 2, 4, 8), so several outputs combine in one byte mask.
 */
namespace RE434Manager.Logic
{
    public enum Relay
    {
        None = 0,
        Relay1 = 1,
        Relay2 = 2,
        Relay3 = 4,
        Relay4 = 8
    }
}
