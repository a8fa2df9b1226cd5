namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;

    public class FormModifiedServoMovementPanel : FormMaster
    {
        public FormModifiedServoMovementPanel(EZB[] ezb)
            : base(ezb)
        {
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.ModifiedServoMovementPanel;
            return this._cf;
        }
    }
}
