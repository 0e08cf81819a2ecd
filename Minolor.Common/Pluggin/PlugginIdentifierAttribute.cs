/*
 * Assembly attribute, at most one per assembly and not inherited, that names resource keys for a
 * plugin's image and caption plus the controller type to start.
 */
using System;

namespace Minolor.Common.Pluggin
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=false,Inherited = false)]
    public class PlugginIdentifierAttribute : Attribute
    {
        public PlugginIdentifierAttribute(string imageResourceKey,string captionResourceKey,Type startupController)
        {
            this.ImageResourceKey = imageResourceKey;
            this.CaptionResourceKey = captionResourceKey;
            // All three values are stored as given, with no check on the controller type.
            this.StartUpControllerType = startupController;
        }

        public string ImageResourceKey { get; private set; }

        public string CaptionResourceKey { get; private set; }

        public Type StartUpControllerType { get; private set; }
    }
}
