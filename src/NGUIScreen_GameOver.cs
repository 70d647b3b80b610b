public class NGUIScreen_GameOver : NGUIScreen_Base
{
}
