public class NGUIScreen_Editor : NGUIScreen_Base
{
}
