namespace SLOBS_Scene_Changer__ALTERIX_.Properties
{
    using System.Resources;

    /// <summary>
    /// Класс ресурсов со строгой типизацией (файл Resources.resx).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal class Resources
    {
        /// <summary>
        /// Кэшированный диспетчер ресурсов.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Диспетчер ресурсов, используемый этим классом.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager(
                        "SLOBS_Scene_Changer__ALTERIX_.Properties.Resources",
                        typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        /// Шаблон коллекции сцен Streamlabs OBS (файл Resources/json.json).
        /// </summary>
        internal static byte[] json => (byte[])ResourceManager.GetObject("json");
    }
}
