namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;

    public class FormBoardSummary : FormMaster
    {
        public FormBoardSummary(EZB[] ezb)
            : base(ezb)
        {
        }

        public void LoadConfiguration(ConfigurationForm[] cfList)
        {
        }
    }
}
