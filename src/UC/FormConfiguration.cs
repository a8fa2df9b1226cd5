namespace EZ_Builder.UC
{
    using EZ_B;

    public class FormConfiguration : FormMaster
    {
        public FormConfiguration(EZB[] ezb)
            : base(ezb)
        {
        }
    }
}
