/*
 * Looks up a string resource by the name of its field in Resource.String through reflection and
 * returns the text from the application context. An empty name or no match gives "Unknown". The
 * context is fetched on the first call and cached.
 */
using Android.Content;
using RendaVan.Service.Contracts;
using System;
using System.Linq;
using System.Reflection;
using System.Text;

namespace RendaVan.Droid.Helpers
{
    public class AndroidTranslator : ITranslator
    {
        private Context _context;

        public string GetString(string name)
        {
            if (_context == null)
            {
                _context = MainApplication.GetApplicationContext();
            }

            if (!string.IsNullOrEmpty(name))
            {
                var fields = typeof(Resource.String).GetFields();
                if (fields != null && fields.Any())
                {
                    // The match is ordinal and case-sensitive, so "LoadingText" does not find
                    // "loadingtext".
                    var field = fields.FirstOrDefault(a => a.Name.Equals(name));
                    if (field != null)
                    {
                        // Each field holds a static int resource id, so it is read with a null
                        // target and cast.
                        return _context.GetString((int)field.GetValue(null));
                    }
                }
            }
            return "Unknown";
        }
    }
}
