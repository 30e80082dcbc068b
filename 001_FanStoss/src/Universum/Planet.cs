/*
 * Builds the planet from an XML node whose children are countries. Create makes the planet, named
 * Erde, first and then passes each child node to Country.Create together with that planet and the
 * data pool, so each country can refer back to its parent. Countries exposes a read-only view of
 * the live list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using FanStoss.Game;

namespace FanStoss.Universum
{
    [Serializable]
    class Planet
    {
        private string p_Name;
        private List<Country> p_Countries;

        public string Name { get { return this.p_Name; } }
        public System.Collections.ObjectModel.ReadOnlyCollection<Country> Countries { get { return this.p_Countries.AsReadOnly(); } }

        private Planet(string Name, List<Country> Countries)
        {
            p_Name = Name;
            p_Countries = Countries;
        }

        public static Planet Create(XmlNode Node, DataPool DataPool)
        {
            List<Country> Countries = new List<Country>();
            Planet Result = new Planet("Erde", Countries);

            foreach (XmlNode NodeCountry in Node.ChildNodes)
            {
                Countries.Add(Country.Create(NodeCountry, Result, DataPool));
            }

            return Result;
        }
    }
}
