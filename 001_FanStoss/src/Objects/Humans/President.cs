/*
 * Serializable type holding no state, with only an empty parameterless constructor.
 */
using System;

namespace FanStoss.Objects.Humans
{
    [Serializable]
    class President
    {
        #region Konstruktoren

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        public President()
        {
        }

        #endregion
    }
}
