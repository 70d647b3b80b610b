public class NGUIScreen_RelayInvite : NGUIScreen_Base
{
}
