/*
 * Registers the images a database navigator draws by binding twenty keys to GIF paths under /gfx/
 * through IWServer.AddInternalFile. Each of ten buttons gets one enabled and one disabled image. A
 * private options class groups the settings a navigator combines: button kind, button set, image
 * and confirmation choices, and orientation. The method keeps no state of its own, and each call
 * repeats the same twenty registrations.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;


using Torrerix.Intraweb.DB;

namespace Torrerix.Intraweb.Units
{
    public sealed class DBStdCtrls
    {
        #region "Собранные структуры кода"

        /// <summary>
        /// Reads no input and returns nothing, so what each key ends up pointing to depends
        /// entirely on what IWServer.AddInternalFile does with each pair.
        /// </summary>
        public static void RegisterDbNavImages()
        {
            #region "Используемые константы"

            
            // Keys come in pairs: a plain name for the enabled image and the same name with a
            // Disabled suffix. Casing varies between keys (Cancel versus delete), and the paths
            // below use their own casing. A key must therefore be copied exactly as written, not
            // rebuilt from its path.
            string cancelKey = "IW_GFX_DBNav_Cancel";
            string cancelDisabledKey = "IW_GFX_DBNav_CancelDisabled";
            string deleteKey = "IW_GFX_DBNav_delete";
            string deleteDisabledKey = "IW_GFX_DBNav_deleteDisabled";
            string editKey = "IW_GFX_DBNav_edit";
            string editDisabledKey = "IW_GFX_DBNav_editDisabled";
            string firstKey = "IW_GFX_DBNav_first";
            string firstDisabledKey = "IW_GFX_DBNav_firstDisabled";
            string insertKey = "IW_GFX_DBNav_insert";
            string insertDisabledKey = "IW_GFX_DBNav_insertDisabled";
            string lastKey = "IW_GFX_DBNav_last";
            string lastDisabledKey = "IW_GFX_DBNav_lastDisabled";
            string nextKey = "IW_GFX_DBNav_next";
            string nextDisabledKey = "IW_GFX_DBNav_nextDisabled";
            string postKey = "IW_GFX_DBNav_post";
            string postDisabledKey = "IW_GFX_DBNav_postDisabled";
            string priorKey = "IW_GFX_DBNav_prior";
            string priorDisabledKey = "IW_GFX_DBNav_priorDisabled";
            string refreshKey = "IW_GFX_DBNav_refresh";
            string refreshDisabledKey = "IW_GFX_DBNav_refreshDisabled";
            #endregion "Используемые константы"
            #region "Тело процедуры"

            
            // Enabled images come first; each path is /gfx/DBNav_ plus the capitalised button name
            // plus .gif, so editKey maps to /gfx/DBNav_Edit.gif.
            IWServer.AddInternalFile(cancelKey, "/gfx/DBNav_Cancel.gif");
            IWServer.AddInternalFile(deleteKey, "/gfx/DBNav_Delete.gif");
            IWServer.AddInternalFile(editKey, "/gfx/DBNav_Edit.gif");
            IWServer.AddInternalFile(firstKey, "/gfx/DBNav_First.gif");
            IWServer.AddInternalFile(insertKey, "/gfx/DBNav_Insert.gif");
            IWServer.AddInternalFile(lastKey, "/gfx/DBNav_Last.gif");
            IWServer.AddInternalFile(nextKey, "/gfx/DBNav_Next.gif");
            IWServer.AddInternalFile(postKey, "/gfx/DBNav_Post.gif");
            IWServer.AddInternalFile(priorKey, "/gfx/DBNav_Prior.gif");
            IWServer.AddInternalFile(refreshKey, "/gfx/DBNav_Refresh.gif");
            // Disabled images follow the same pattern with Disabled before the extension, so
            // priorDisabledKey maps to /gfx/DBNav_PriorDisabled.gif. Adding a button means adding
            // one call in each group.
            IWServer.AddInternalFile(cancelDisabledKey, "/gfx/DBNav_CancelDisabled.gif");
            IWServer.AddInternalFile(deleteDisabledKey, "/gfx/DBNav_DeleteDisabled.gif");
            IWServer.AddInternalFile(editDisabledKey, "/gfx/DBNav_EditDisabled.gif");
            IWServer.AddInternalFile(firstDisabledKey, "/gfx/DBNav_FirstDisabled.gif");
            IWServer.AddInternalFile(insertDisabledKey, "/gfx/DBNav_InsertDisabled.gif");
            IWServer.AddInternalFile(lastDisabledKey, "/gfx/DBNav_LastDisabled.gif");
            IWServer.AddInternalFile(nextDisabledKey, "/gfx/DBNav_NextDisabled.gif");
            IWServer.AddInternalFile(postDisabledKey, "/gfx/DBNav_PostDisabled.gif");
            IWServer.AddInternalFile(priorDisabledKey, "/gfx/DBNav_PriorDisabled.gif");
            IWServer.AddInternalFile(refreshDisabledKey, "/gfx/DBNav_RefreshDisabled.gif");
            #endregion "Тело процедуры"
        }

        
        #endregion "Собранные структуры кода"
        #region "Классы вложенных структур"

        /// <summary>
        /// Groups the settings for one navigator: which button, which set of buttons, the image and
        /// confirmation settings, and the layout orientation.
        /// </summary>
        private sealed class NavigatorOptions
        {
            private TNavigateBtn navigateButton;
            private TButtonSet buttonSet;
            private DBNavImages images;
            private DBNavConfirmations confirmations;
            private Orientation orientation;
        }

        #endregion "Классы вложенных структур"
    }
}
