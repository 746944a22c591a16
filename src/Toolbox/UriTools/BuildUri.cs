using System;
using System.Linq;

namespace Toolbox.UriTools
{
    /// <summary>
    /// Builds an address parameter by parameter: FromString(...).AddOrReplaceParam(...).Please().
    /// Names and values are escaped.
    /// </summary>
    public class BuildUri
    {
        private readonly UriBuilder _uriBuilder;

        private BuildUri(string uri)
        {
            _uriBuilder = new UriBuilder(uri);
        }

        public static BuildUri FromString(string uri)
        {
            return new BuildUri(uri);
        }

        /// <summary>
        /// A parameter of the same name is dropped, and the new one goes last.
        /// </summary>
        public BuildUri AddOrReplaceParam(string name, string value)
        {
            var parameters = _uriBuilder.Query.TrimStart('?')
                .Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(parameter => Uri.UnescapeDataString(parameter.Split('=')[0]) != name)
                .Concat(new[] { Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(value) });
            _uriBuilder.Query = string.Join("&", parameters);
            return this;
        }

        public Uri Please()
        {
            return _uriBuilder.Uri;
        }
    }
}
