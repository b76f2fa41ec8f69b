/*
 * Hands out one shared skin through a static field: whichever Create method runs first builds its
 * skin, and every later call to any Create method returns that same instance.
 */
namespace ZenbeNia.Skins
{
    public class SkinsFactory
    {
        /// <summary>
        /// Public and writable. For example, CreateBlueSkin called after CreateBlackSkin still
        /// returns the BlackSkin; only setting this back to null lets the next Create call build a
        /// different skin.
        /// </summary>
        public static ISkin CurrentSkin = null;      

        public static ISkin CreateBlackSkin()
        {
            if (CurrentSkin == null)
            {
                CurrentSkin = new BlackSkin();
            }

            return CurrentSkin;
        }

        public static ISkin CreateBlueSkin()
        {
            if (CurrentSkin == null)
            {
                CurrentSkin = new BlueSkin();
            }
            return CurrentSkin;
        }

        public static ISkin CreateSpringSkin()
        {
            if (CurrentSkin == null)
            {
                CurrentSkin = new SpringSkin();
            }

            return CurrentSkin;
        }      
    }
}
