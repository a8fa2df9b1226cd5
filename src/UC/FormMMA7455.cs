namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;

    public class FormMMA7455 : FormMaster
    {
        public FormMMA7455(EZB[] ezb)
            : base(ezb)
        {
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.MMA7455;
            return this._cf;
        }
    }
}
