namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// Properties of <see cref="RecaptchaComponent"/>.
    /// </summary>
    public class RecaptchaProperties
    {
        /// <summary>
        /// Gets or sets the badge position of version 3 ("bottomright", "bottomleft" or "inline").
        /// </summary>
        public string Badge
        {
            get;
            set;
        } = "bottomright";


        /// <summary>
        /// Gets or sets the color theme ("light" or "dark").
        /// </summary>
        public string Theme
        {
            get;
            set;
        } = "light";


        /// <summary>
        /// Gets or sets the size of the version 2 widget ("normal" or "compact").
        /// </summary>
        public string Layout
        {
            get;
            set;
        } = "normal";


        /// <summary>
        /// Gets or sets the challenge type of version 2 ("image" or "audio").
        /// </summary>
        public string Type
        {
            get;
            set;
        } = "image";
    }
}
