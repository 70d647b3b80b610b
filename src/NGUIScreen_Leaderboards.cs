public class NGUIScreen_Leaderboards : NGUIScreen_Base
{
}
