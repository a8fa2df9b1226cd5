namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;

    public class FormBV4615 : FormMaster
    {
        public FormBV4615(EZB[] ezb)
            : base(ezb)
        {
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.BV4615;
            return this._cf;
        }
    }
}
