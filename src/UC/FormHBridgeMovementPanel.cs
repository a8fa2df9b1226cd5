namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;

    public class FormHBridgeMovementPanel : FormMaster
    {
        public FormHBridgeMovementPanel(EZB[] ezb)
            : base(ezb)
        {
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.HBridgeMovementPanel;
            return this._cf;
        }
    }
}
