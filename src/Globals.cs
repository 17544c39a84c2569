using System.Collections.Generic;

namespace dummyReader {
    public static class Globals {
        /// <summary>
        /// Set while the application closes, so each FormMain saves itself instead of asking to be
        /// deleted.
        /// </summary>
        public static bool exit = false;
        /// <summary>
        /// Filled by each FormMain as it closes on exit, then saved.
        /// </summary>
        public static List<Instance> instances = new List<Instance>();
    }
}
