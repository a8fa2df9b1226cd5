namespace EZ_Builder.UC
{
    using EZ_B;
    using EZ_Builder.Config.v1;

    public class FormMP3Trigger : FormMaster
    {
        public FormMP3Trigger(EZB[] ezb)
            : base(ezb)
        {
        }

        public override ConfigurationForm GetConfiguration()
        {
            base.GetConfiguration();
            this._cf.FormType = ConfigurationForm.FormTypeEnum.MP3Trigger;
            return this._cf;
        }
    }
}
