// Stand-in of the Google Mobile Ads SDK's ad sizes, requests and failure arguments.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");
        public static readonly AdSize Banner = new AdSize("Banner");

        readonly string name;

        /// <summary>
        /// Sizes here carry only a name, through a private constructor, unlike the SDK's AdSize,
        /// which can also be built from a width and a height.
        /// </summary>
        AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class AdRequest
    {
        readonly Dictionary<string, string> extras;
        readonly bool childDirected;

        AdRequest(Dictionary<string, string> extras, bool childDirected)
        {
            this.extras = extras;
            this.childDirected = childDirected;
        }

        public override string ToString()
        {
            return "extras {" + string.Join(", ", extras.Select(extra => extra.Key + "=" + extra.Value)) + "}, child-directed " + childDirected;
        }

        public class Builder
        {
            readonly Dictionary<string, string> extras = new Dictionary<string, string>();
            bool childDirected;

            public Builder AddExtra(string key, string value)
            {
                extras[key] = value;
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                childDirected = tagForChildDirectedTreatment;
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest(new Dictionary<string, string>(extras), childDirected);
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
