/*
 * Callback type that receives one string of log text.
 */
using System;



namespace GlkDriver.glk
{
    public delegate void logDelegate(String log);
}
