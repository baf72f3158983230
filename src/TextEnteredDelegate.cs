/*
 * Callback signature for reporting entered text along with its sender.
 */
using System;

namespace KotHBot {
    public delegate void TextEnteredDelegate(object sender, String text);

}
