namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;

    public class FormBV4113MovementPanel : FormMaster
    {
        public FormBV4113MovementPanel(EZB[] ezb)
            : base(ezb)
        {
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.BV4113;
            return this._cf;
        }
    }
}
