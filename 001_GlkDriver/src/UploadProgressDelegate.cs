/*
 * Callback type that reports upload progress as a single int.
 */
using System;


namespace GlkDriver
{
    public delegate void UploadProgressDelegate(int Progress);
}
