/*
 * Pairs a URI with a set of resource attributes, sorts links by URI and renders a multi-line text
 * description. ToString only reads the attributes, and only those present are rendered, so an
 * empty attribute set yields just the bracketed URI and the title.
 */
using System;
using System.Text;
using ShareLib.CoAP.Server.Resources;
using ShareLib.CoAP.Util;

namespace ShareLib.CoAP
{
    public class WebLink : IComparable<WebLink>
    {
        private readonly string _uri;
        private readonly ResourceAttributes _attributes = new ResourceAttributes();

        public WebLink(string uri)
        {
            _uri = uri;
        }

        public string Uri
        {
            get { return _uri; }
        }

        public ResourceAttributes Attributes
        {
            get { return _attributes; }
        }

        /// <summary>
        /// Ordering uses the URI alone, with string.CompareTo's culture-sensitive comparison. Two
        /// links with equal URIs compare as equal even if their attributes differ.
        /// </summary>
        public int CompareTo(WebLink other)
        {
            if (other == null)
            {
                throw ThrowHelper.ArgumentNull("other");
            }
            return _uri.CompareTo(other._uri);
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            // The first line is always the URI in angle brackets, a space, then the title, even
            // when the title is empty.
            builder.Append('<').Append(_uri).Append('>').Append(' ').Append(_attributes.Title);
            // Each optional attribute adds its own tab-indented line of name, colon, tab and
            // values, and only when present. The lines follow a fixed order: resource type,
            // interface, content type, then size estimate.
            if (_attributes.Contains(LinkFormat.ResourceType))
            {
                builder.Append("\n\t").Append(LinkFormat.ResourceType).Append(":\t").Append(_attributes.GetResourceTypes());
            }
            if (_attributes.Contains(LinkFormat.InterfaceDescription))
            {
                builder.Append("\n\t").Append(LinkFormat.InterfaceDescription).Append(":\t").Append(_attributes.GetInterfaceDescriptions());
            }
            if (_attributes.Contains(LinkFormat.ContentType))
            {
                builder.Append("\n\t").Append(LinkFormat.ContentType).Append(":\t").Append(_attributes.GetContentTypes());
            }
            if (_attributes.Contains(LinkFormat.MaxSizeEstimate))
            {
                builder.Append("\n\t").Append(LinkFormat.MaxSizeEstimate).Append(":\t").Append(_attributes.MaximumSizeEstimate);
            }
            // Observable is a flag, so only its name is written, with no value.
            if (_attributes.Observable)
            {
                builder.Append("\n\t").Append(LinkFormat.Observable);
            }
            return builder.ToString();
        }
    }
}
