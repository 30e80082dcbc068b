/*
 * Defines the shared vocabulary for people: a gender enum, name records that pair a name with a
 * list of nationality strings, and the IHuman contract of names, gender, birth and death dates,
 * alive state and a Dies method.
 */
using System;
using System.Collections.Generic;

namespace FanStoss.Objects.Humans
{
    enum Gender
    {
        Male,
        Female
    }

    [Serializable]
    struct Surname
    {
        //Vor- und Mittelnamen eines Menschen
        public string Name;
        public Gender Gender;
        public List<String> Nationality;
    }

    [Serializable]
    struct Lastname
    {
        public string Name;
        public List<String> Nationality;
    }

    interface IHuman
    {
        string Surname { get; }
        string Lastname { get; }
        Gender Gender { get; }
        DateTime DayOfBirth { get; }
        DateTime DayOfDeath { get; }
        Boolean IsAlive { get; }

        void Dies(byte Day, byte Month, short Year);
    }
}
