namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;

    public class FormDesktopSize : FormMaster
    {
        public FormDesktopSize()
        {
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.DesktopSize;
            return this._cf;
        }
    }
}
