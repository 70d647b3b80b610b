public class NGUIScreen_Worlds : NGUIScreen_Base
{
}
