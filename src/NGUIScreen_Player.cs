public class NGUIScreen_Player : NGUIScreen_Base
{
}
