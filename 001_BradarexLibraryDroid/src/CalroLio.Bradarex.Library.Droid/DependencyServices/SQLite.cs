/*
 * Gives the app's personal folder as the place where database files live.
 */
using System;
using CalroLio.Bradarex.Library.Interfaces.DependencyServices;

namespace CalroLio.Bradarex.Library.Droid.DependencyServices
{
    public class SQLite : ISQLite
    {
        public string DatabaseDirectory => Environment.GetFolderPath(Environment.SpecialFolder.Personal);
    }
}
