/*
 * Callback a chat box uses to tell its window that the tab with this title got a new message.
 */
using System;

namespace KotHBot.UserControls
{
    public delegate void ChangeTabColorDelegate(string tabTitle);
}
