using System;

using DordeLio.ConfigConf;

namespace DordeLio
{
    public partial class ToolIRSightKeys
    {
        /// <summary>
        /// Sets the texts of the three keys and the menu lines from the menu state and repaints.
        /// Outside the menu each key shows its hotkey. In the menu the mode key lists the entries
        /// (the one the up key reaches on top, the current one in the middle); an open entry shows
        /// what the up and down keys change.
        /// </summary>
        public void UpdateKeys()
        {
            // All three lines of every key are cleared and unbolded, so no text from the previous
            // menu state stays on screen.
            for (int i = 0; i < 3; i++)
            {
                StringMenu[i] = StringMode[i] = StringUp[i] = StringDown[i] = "";
                BoldMode[i] = BoldUp[i] = BoldDown[i] = false;
            }
            ModeIsMenu = false;
            if (mainMenuItem == MainMenuItem.None)
            {
                // Outside the menu only the middle line of each key is used.
                StringMode[1] = hotkeyExt(Conf.Keys.HKMode);
                StringUp[1] = hotkeyExt(Conf.Keys.HKUp);
                StringDown[1] = hotkeyExt(Conf.Keys.HKDown);
            }
            else
            {
                // StringMenu holds the path: [0] the main entry, [1] the sub entry, [2] the bound
                // hotkey.
                StringMenu[0] = itemName(mainMenuItem);
                if (!mainMenuItemActive)
                {
                    ModeIsMenu = true;
                    // Step +1 goes on the top line and −1 on the bottom line, matching what the up
                    // and down keys reach.
                    StringMode[0] = itemName(mainMenuItem, (short)1);
                    StringMode[1] = itemName(mainMenuItem);
                    StringMode[2] = itemName(mainMenuItem, (short)-1);
                    BoldMode[1] = true;
                    SetAndTryMergeStrings(ref StringUp[1], ref StringUp[2], rmKeys.GetString("Str_Up"), "", MaxWidthUp);
                    SetAndTryMergeStrings(ref StringDown[1], ref StringDown[2], rmKeys.GetString("Str_Down"), "", MaxWidthDown);
                }
                else
                {
                    switch (mainMenuItem)
                    {
                        case MainMenuItem.Palette:
                            SetStandardStrings(rmKeys.GetString("Str_OK"), "Next", "Prev", "Palette");
                            break;
                        case MainMenuItem.TempRange:
                            SetStandardStrings(rmKeys.GetString("Str_OK"), "Up", "Down", "TempRange");
                            break;
                        case MainMenuItem.Emiss:
                            SetStandardStrings(rmKeys.GetString("Str_OK"), "Up", "Down", "Emiss");
                            break;
                        case MainMenuItem.LevelSpan:
                            // LevelSpan and Hotkeys have sub entries. Until one is opened, the
                            // mode key lists them in the same three-line layout as the main list.
                            StringMenu[1] = itemName(subMenuItemLS);
                            if (subMenuItemActive)
                            {
                                SetStandardStrings(rmKeys.GetString("Str_OK"), "Up", "Down", subMenuItemLS.ToString());
                            }
                            else
                            {
                                SubMenuList(itemName(subMenuItemLS, (short)1), itemName(subMenuItemLS), itemName(subMenuItemLS, (short)-1));
                            }
                            break;
                        case MainMenuItem.Hotkeys:
                            StringMenu[1] = itemName(subMenuItemHK);
                            if (subMenuItemActive)
                            {
                                switch (subMenuItemHK)
                                {
                                    case SubMenuItemHK.Mode:
                                        // Only while a hotkey entry is open does its current
                                        // binding appear on the third menu line.
                                        StringMenu[2] = hotkeyName(Conf.Keys.HKMode);
                                        break;
                                    case SubMenuItemHK.Up:
                                        StringMenu[2] = hotkeyName(Conf.Keys.HKUp);
                                        break;
                                    case SubMenuItemHK.Down:
                                        StringMenu[2] = hotkeyName(Conf.Keys.HKDown);
                                        break;
                                }
                                SetStandardStrings(rmKeys.GetString("Str_OK"), "Next", "Prev", "Hotkey");
                            }
                            else
                            {
                                SubMenuList(itemName(subMenuItemHK, (short)1), itemName(subMenuItemHK), itemName(subMenuItemHK, (short)-1));
                            }
                            break;
                    }
                }
            }
            // Repaints so the new texts and bold flags are drawn.
            Invalidate();
        }

        private void SubMenuList(string above, string current, string below)
        {
            ModeIsMenu = true;
            StringMode[0] = above;
            StringMode[1] = current;
            StringMode[2] = below;
            BoldMode[1] = true;
            SetAndTryMergeStrings(ref StringUp[1], ref StringUp[2], rmKeys.GetString("Str_Up"), "", MaxWidthUp);
            SetAndTryMergeStrings(ref StringDown[1], ref StringDown[2], rmKeys.GetString("Str_Down"), "", MaxWidthDown);
        }
    }
}
