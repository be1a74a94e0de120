/*
 * Plain data for one adaptor row shown in both grids; IsSelected mirrors that row's tick.
 */
using System;

namespace Phoenix.ConnectionSetup
{
    public class ExerciserModule
    {
        public string ModuleName { get; set; }
        public string Type { get; set; }
        public string Port { get; set; }
        public string License { get; set; }
        public string Status { get; set; }
        public bool IsSelected { get; set; }
    }
}
