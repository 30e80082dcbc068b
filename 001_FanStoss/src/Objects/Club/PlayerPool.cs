/*
 * Holds one team's squad of up to 32 players and splits it into a starting eleven, a bench of
 * seven and the remaining players, all as fixed-size arrays in which null marks an empty slot.
 * Create fills the squad with 18 generated players of one strength and places every one of them
 * among the remaining players. SetBestRegularPlayers then moves the strongest into the eleven
 * through ChangePlayers, which keeps the arrays and each player's PlayStatus in step. Add and
 * Remove edit the full squad and the matching section array, then re-sort. The strength, count,
 * value and salary properties are recomputed on each read by scanning the arrays.
 */
using System;
using FanStoss.Game;
using FanStoss.Objects.Humans;
using FanStoss.Game.Statistics;

namespace FanStoss.Objects.Club
{
    /// <summary>
    /// Marked Serializable, so the Team reference and all four player arrays are serialized along
    /// with the pool.
    /// </summary>
    [Serializable]
    class PlayerPool
    {
        #region Konstanten

        /// <summary>
        /// Slots 0 to 10 of the eleven follow the layout SetBestRegularPlayers fills: 0 keeper, 1
        /// to 3 defense, 4 to 7 midfield, 8 to 10 forward.
        /// </summary>
        public const byte RegularPlayersSize = 11;
        public const byte SubstitutePlayersSize = 7;
        /// <summary>
        /// Capacity of both p_AllPlayers and p_RestPlayers; Add throws FullPlayerPoolException once
        /// all 32 slots of the full squad are taken.
        /// </summary>
        public const byte PlayerPoolSize = 32;

        #endregion

        #region Felder

        /// <summary>
        /// Back reference to the owning team, set only by the private constructor.
        /// </summary>
        private Team p_Team;
        /// <summary>
        /// Starting eleven by slot; a null slot is an open position, and IsCompleteLineUp needs all
        /// 11 filled with available players.
        /// </summary>
        private Player[] p_RegularPlayers;
        /// <summary>
        /// Bench slots; in this class only ChangePlayers with Substitute status writes into them.
        /// </summary>
        private Player[] p_SubstitutePlayers;
        /// <summary>
        /// Players whose PlayStatus is None, sized to the whole squad; Sort reorders it on its own,
        /// so its indices stop matching p_AllPlayers after any Add or Remove.
        /// </summary>
        private Player[] p_RestPlayers;
        /// <summary>
        /// Every squad member regardless of section; the squad-wide totals and counts read from
        /// here.
        /// </summary>
        private Player[] p_AllPlayers;

        #endregion

        #region Methoden

        /// <summary>
        /// Liefert das Team.
        /// </summary>
        public Team Team {
            get { return this.p_Team; }
        }

        /// <summary>
        /// Liefert die Stammspieler.
        /// </summary>
        public Player[] RegularPlayers {
            // Returns the live array, not a copy, so writes by callers change the lineup directly.
            get { return this.p_RegularPlayers; }
        }

        /// <summary>
        /// Liefert die Ersatzspieler.
        /// </summary>
        public Player[] SubstitutePlayers {
            get { return this.p_SubstitutePlayers; }
        }

        /// <summary>
        /// Liefert die restlichen Spieler.
        /// </summary>
        public Player[] RestPlayers {
            get { return this.p_RestPlayers; }
        }

        /// <summary>
        /// Liefert alle Player-Objekte
        /// </summary>
        public Player[] AllPlayers {
            // Same array object that Sort reorders in place.
            get { return this.p_AllPlayers; }
        }

        /// <summary>
        /// Liefert die Spielstaerke vom Team-Stamm.
        /// </summary>
        public float StakeStrengthRegular {
            get {
                float Strength = 0;
                // Adds the StakeStrength of each filled, unsuspended slot of the eleven; empty and
                // suspended slots add nothing, so this is a sum, e.g. ten available players of 50
                // give 500.
                for (int i = 0; i < PlayerPool.RegularPlayersSize; i++) {
                    if (this.p_RegularPlayers[i] != null && this.p_RegularPlayers[i].IsSuspended == false)
                        Strength += this.p_RegularPlayers[i].StakeStrength;
                }
                return Strength;
            }
        }

        /// <summary>
        /// Liefert die Basisspielstaerke des gesamten Kaders.
        /// </summary>
        public float BasicStrengthComplete {
            get {
                int Count = 0;
                float Strength = 0;
                // Averages BasicStrength over filled squad slots only, so 18 players of 60 give
                // 1080 / 18 = 60 regardless of the 14 empty slots.
                for (int i = 0; i < PlayerPool.PlayerPoolSize; i++) {
                    if (this.p_AllPlayers[i] != null) {
                        Strength += this.p_AllPlayers[i].BasicStrength;
                        Count++;
                    }
                }
                return Strength / Count;
            }
        }

        /// <summary>
        /// Liefert die Anzahl aktueller Stammspieler.
        /// </summary>
        public byte CountRegularPlayers {
            get {
                byte Count = 0;
                for (int i = 0; i < PlayerPool.RegularPlayersSize; i++) {
                    // A regular counts only when present, not suspended and with an empty Status
                    // collection; IsCompleteLineUp compares this count with 11.
                    if (this.p_RegularPlayers[i] != null && this.p_RegularPlayers[i].IsSuspended == false && this.p_RegularPlayers[i].Status.Count == 0)
                        Count++;
                }
                return Count;
            }
        }

        /// <summary>
        /// Liefert die Anzahl von den im Kader befindlichen Spielern.
        /// </summary>
        public byte CountAllPlayers {
            get {
                byte Count = 0;
                // Counts filled squad slots; right after Create this is 18.
                for (int i = 0; i < PlayerPool.PlayerPoolSize; i++) {
                    if (this.p_AllPlayers[i] != null)
                        Count++;
                }
                return Count;
            }
        }

        /// <summary>
        /// Liefert den Gesamtmarktwert vom Kader.
        /// </summary>
        public long Marketvalue {
            get {
                long Marketvalue = 0;
                for (int i = 0; i < PlayerPool.PlayerPoolSize; i++) {
                    // Covers every squad member, including those in the eleven or on the bench,
                    // since p_AllPlayers holds everyone.
                    if (this.p_AllPlayers[i] != null)
                        Marketvalue += this.p_AllPlayers[i].Marketvalue;
                }
                return Marketvalue;
            }
        }

        /// <summary>
        /// Liefert das Gesamtgehalt an den Kader zu zahlende Gehaelter.
        /// </summary>
        public long Salary {
            get {
                long Salary = 0;
                for (int i = 0; i < PlayerPool.PlayerPoolSize; i++) {
                    // Same scan as Marketvalue, adding each squad member's Salary once.
                    if (this.p_AllPlayers[i] != null)
                        Salary += this.p_AllPlayers[i].Salary;
                }
                return Salary;
            }
        }

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Kopierkonstruktor.
        /// </summary>
        /// <param name="Team">ein Team welcher zu diesen PlayerPool gehoert.</param>
        private PlayerPool(Team Team) {
            // Private, so pools are only built through Create.
            this.p_Team = Team;
            // All arrays start full of null; p_RestPlayers is as large as the squad so that every
            // player can be outside the lineup at once.
            this.p_AllPlayers = new Player[PlayerPool.PlayerPoolSize];
            this.p_RegularPlayers = new Player[PlayerPool.RegularPlayersSize];
            this.p_SubstitutePlayers = new Player[PlayerPool.SubstitutePlayersSize];
            this.p_RestPlayers = new Player[PlayerPool.PlayerPoolSize];
        }

        /// <summary>
        /// Erstellt ein PlayerPool aus dem XML-Node + Team + Datenpool.
        /// </summary>
        /// <param name="Node">Der XML-Node.</param>
        /// <param name="Team">Das zugehörige Team.</param>
        /// <param name="DataPool">Der Datenpool.</param>
        /// <returns>ein fertiges PlayerPoolobjekt</returns>
        public static PlayerPool Create(System.Xml.XmlNode Node, Team Team, DataPool DataPool) {
            // Looks only at direct children of Node for the strength element; if it is absent,
            // XmlNodeNotFoundException is built from the club's country and name.
            System.Xml.XmlNode StrengthNode = FanStoss.ExtendedXmlNode.FindChildNode("staerke", Node);
            if (StrengthNode == null)
                throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender/land{" + Team.Club.Country.Name + "}/vereine/verein{" + Team.Club.Name + "}/staerke konnte nicht gefunden werden");
            // Convert.ToByte throws FormatException for non-numeric text and OverflowException for
            // values outside 0 to 255.
            byte Strength = Convert.ToByte(StrengthNode.InnerText);
            return PlayerPool.Create(Strength, Team, DataPool);
        }

        /// <summary>
        /// Erstellt ein PlayerPool aus der zur Verfuegung gestellter Staerke + Team + Datenpool.
        /// </summary>
        /// <param name="Strength">Die gewuenschte Teamstaerke.</param>
        /// <param name="Team">Das zugehörige Team.</param>
        /// <param name="DataPool">Der Datenpool.</param>
        /// <returns>ein fertiges PlayerPoolobjekt</returns>
        public static PlayerPool Create(byte Strength, Team Team, DataPool DataPool) {
            // Each of the 32 indices draws a fresh random first and last name from DataPool, even
            // the indices that end up empty.
            PlayerPool PlayerPool = new PlayerPool(Team);
            for (byte i = 0; i < PlayerPool.PlayerPoolSize; i++) {
                Surname Surname = DataPool.GetRandomSurname();
                Lastname Lastname = DataPool.GetRandomLastname();
                // Indices 0 to 10 give a keeper, three defenders, four midfielders and three
                // forwards, and 11 to 17 add one keeper, two defenders, two midfielders and two
                // forwards; indices 18 to 31 stay empty, giving 18 players.
                switch (i) {
                    case 0:
                    case 11:
                        // Every generated player receives the same Strength, and the first name
                        // supplies the gender.
                        PlayerPool.p_AllPlayers[i] = new Player(Surname.Name, Lastname.Name, Surname.Gender, Player.FieldPositions.Goalkeeper, Strength);
                        break;
                    case 1:
                    case 2:
                    case 3:
                    case 12:
                    case 13:
                        PlayerPool.p_AllPlayers[i] = new Player(Surname.Name, Lastname.Name, Surname.Gender, Player.FieldPositions.Defense, Strength);
                        break;
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 14:
                    case 15:
                        PlayerPool.p_AllPlayers[i] = new Player(Surname.Name, Lastname.Name, Surname.Gender, Player.FieldPositions.Midfield, Strength);
                        break;
                    case 8:
                    case 9:
                    case 10:
                    case 16:
                    case 17:
                        PlayerPool.p_AllPlayers[i] = new Player(Surname.Name, Lastname.Name, Surname.Gender, Player.FieldPositions.Forward, Strength);
                        break;
                    default:
                        PlayerPool.p_AllPlayers[i] = null;
                        break;
                }
                // Each player, and each null, is mirrored at the same index in p_RestPlayers, so
                // after Create the eleven and the bench are empty until SetBestRegularPlayers or
                // ChangePlayers fills them.
                PlayerPool.p_RestPlayers[i] = PlayerPool.p_AllPlayers[i];
            }
            return PlayerPool;
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Berechnet die Spielstaerke einer bestimmten Position im Turnierkader.
        /// </summary>
        /// <param name="FieldPosition">Die gewuenschte Position.</param>
        /// <returns>die Spielstaerke.</returns>
        public float GetFieldPositionRegularStakeStrength(Player.FieldPositions FieldPosition) {
            float Strength = 0;
            // Sums StakeStrength of available regulars at the given position only; with the slot
            // layout of SetBestRegularPlayers, Defense covers slots 1 to 3.
            for (int i = 0; i < PlayerPool.RegularPlayersSize; i++) {
                if (this.p_RegularPlayers[i] != null && this.p_RegularPlayers[i].IsSuspended == false &&
                        this.p_RegularPlayers[i].FieldPosition == FieldPosition)
                    Strength += this.p_RegularPlayers[i].StakeStrength;
            }
            return Strength;
        }

        /// <summary>
        /// Tauscht zwei Spielerstatu und spiegelt diese Aenderung im zugehoerigen PlayerPool wieder.
        /// </summary>
        /// <param name="Player1">Spieler 1</param>
        /// <param name="Player2">Spieler 2</param>
        /// <param name="NewPlayerPoolStatus">Der neue Poolstatus von Player2.</param>
        /// <param name="Player1PosIndex">Die Auswahlposition von Spieler 1.</param>
        /// <param name="Player2PosIndex">Die Auswahlposition von Spieler 2.</param>
        public void ChangePlayers(Player Player1, Player Player2, Player.PlayerPoolStati NewPlayerPoolStatus, byte Player1PosIndex, byte Player2PosIndex) {
            // Uses Player1's current status to find its section array and puts Player2, which may
            // be null, into Player1's old slot; this must run before ChangePlayStatus below alters
            // that status.
            switch (Player1.PlayStatus) {
                case Player.PlayerPoolStati.Regular:
                    if (Player1PosIndex >= PlayerPool.RegularPlayersSize)
                        throw new ArgumentOutOfRangeException("Der Bereich der aufgestellten Spieler geht nur bis " + PlayerPool.RegularPlayersSize + "!");
                    this.p_RegularPlayers[Player1PosIndex] = Player2;
                    break;
                case Player.PlayerPoolStati.Substitute:
                    if (Player1PosIndex >= PlayerPool.SubstitutePlayersSize)
                        throw new ArgumentOutOfRangeException("Der Bereich der Ersatz-Spieler geht nur bis " + PlayerPool.SubstitutePlayersSize + "!");
                    this.p_SubstitutePlayers[Player1PosIndex] = Player2;
                    break;
                case Player.PlayerPoolStati.None:
                    if (Player1PosIndex >= PlayerPool.PlayerPoolSize)
                        throw new ArgumentOutOfRangeException("Der Bereich der gesamten Spieler geht nur bis " + PlayerPool.PlayerPoolSize + "!");
                    this.p_RestPlayers[Player1PosIndex] = Player2;
                    break;
            }

            // Puts Player1 into the section of NewPlayerPoolStatus at Player2PosIndex, overwriting
            // what is there, normally Player2. These range checks run after the first write, so an
            // out-of-range Player2PosIndex throws with Player1's old slot already holding Player2.
            switch (NewPlayerPoolStatus) {
                case Player.PlayerPoolStati.Regular:
                    if (Player2PosIndex >= PlayerPool.RegularPlayersSize)
                        throw new ArgumentOutOfRangeException("Der Bereich der aufgestellten Spieler geht nur bis " + PlayerPool.RegularPlayersSize + "!");
                    this.p_RegularPlayers[Player2PosIndex] = Player1;
                    break;
                case Player.PlayerPoolStati.Substitute:
                    if (Player2PosIndex >= PlayerPool.SubstitutePlayersSize)
                        throw new ArgumentOutOfRangeException("Der Bereich der Ersatz-Spieler geht nur bis " + PlayerPool.SubstitutePlayersSize + "!");
                    this.p_SubstitutePlayers[Player2PosIndex] = Player1;
                    break;
                case Player.PlayerPoolStati.None:
                    if (Player2PosIndex >= PlayerPool.PlayerPoolSize)
                        throw new ArgumentOutOfRangeException("Der Bereich der gesamten Spieler geht nur bis " + PlayerPool.PlayerPoolSize + "!");
                    this.p_RestPlayers[Player2PosIndex] = Player1;
                    break;
            }

            // The old status is saved before Player1 changes, so Player2 takes exactly the status
            // Player1 had; e.g. a rest player moved into the eleven becomes Regular and the
            // displaced regular becomes None.
            Player.PlayerPoolStati HelpPlayerPoolStati = Player1.PlayStatus;
            Player1.ChangePlayStatus(NewPlayerPoolStatus);
            // A null Player2 means Player1 moved into an empty slot, and its old slot is now null.
            if (Player2 != null)
                Player2.ChangePlayStatus(HelpPlayerPoolStati);
        }

        /// <summary>
        /// Setzt die besten Spieler als Stamm fest.
        /// </summary>
        public void SetBestRegularPlayers() {
            // Keeper pass: any rest keeper stronger than the slot 0 holder, or any keeper when
            // slot 0 is empty, is swapped in, and the displaced keeper lands in rest slot i. For
            // keepers of 60 at index 0 and 70 at index 11, slot 0 gets 60 at i = 0, then 70 at i =
            // 11, leaving the 60 keeper at rest index 11.
            for (byte i = 0; i < PlayerPool.PlayerPoolSize; i++) {
                if (this.p_RestPlayers[i] != null) {
                    if (this.p_RestPlayers[i].FieldPosition == Player.FieldPositions.Goalkeeper) {
                        if (this.p_RegularPlayers[0] == null || this.p_RestPlayers[i].StakeStrength > this.p_RegularPlayers[0].StakeStrength)
                            this.ChangePlayers(this.p_RestPlayers[i], this.p_RegularPlayers[0], Player.PlayerPoolStati.Regular, i, 0);
                    }
                }
            }

            // Defense
            for (byte DefensePlayers = 1; DefensePlayers < 4; DefensePlayers++) {
                // Each defense slot 1 to 3 is filled in turn from defenders still in the rest
                // array; since a placed defender leaves that array, defenders of 80, 75, 70 and 65
                // end as 80, 75 and 70 in slots 1, 2 and 3.
                for (byte i = 0; i < PlayerPool.PlayerPoolSize; i++) {
                    if (this.p_RestPlayers[i] != null && this.p_RestPlayers[i].FieldPosition == Player.FieldPositions.Defense) {
                        if (this.p_RegularPlayers[DefensePlayers] == null || this.p_RestPlayers[i].StakeStrength > this.p_RegularPlayers[DefensePlayers].StakeStrength)
                            this.ChangePlayers(this.p_RestPlayers[i], this.p_RegularPlayers[DefensePlayers], Player.PlayerPoolStati.Regular, i, DefensePlayers);
                    }
                }
            }

            // Midfield
            for (byte MidFieldPlayers = 4; MidFieldPlayers < 8; MidFieldPlayers++) {
                // Midfield slots 4 to 7 use the same per-slot scan; the comparison is strict, so
                // on equal StakeStrength the earlier rest index keeps the slot.
                for (byte i = 0; i < PlayerPool.PlayerPoolSize; i++) {
                    if (this.p_RestPlayers[i] != null && this.p_RestPlayers[i].FieldPosition == Player.FieldPositions.Midfield) {
                        if (this.p_RegularPlayers[MidFieldPlayers] == null || this.p_RestPlayers[i].StakeStrength > this.p_RegularPlayers[MidFieldPlayers].StakeStrength)
                            this.ChangePlayers(this.p_RestPlayers[i], this.p_RegularPlayers[MidFieldPlayers], Player.PlayerPoolStati.Regular, i, MidFieldPlayers);
                    }
                }
            }

            // Forward
            for (byte ForwardPlayers = 8; ForwardPlayers < 11; ForwardPlayers++) {
                // Forward slots 8 to 10 likewise; none of the four passes touches the bench.
                for (byte i = 0; i < PlayerPool.PlayerPoolSize; i++) {
                    if (this.p_RestPlayers[i] != null && this.p_RestPlayers[i].FieldPosition == Player.FieldPositions.Forward) {
                        if (this.p_RegularPlayers[ForwardPlayers] == null || this.p_RestPlayers[i].StakeStrength > this.p_RegularPlayers[ForwardPlayers].StakeStrength)
                            this.ChangePlayers(this.p_RestPlayers[i], this.p_RegularPlayers[ForwardPlayers], Player.PlayerPoolStati.Regular, i, ForwardPlayers);
                    }
                }
            }
        }

        /// <summary>
        /// Berechnet fuer jeden Spieler neue Werte. (Form und Verletzung).
        /// </summary>
        /// <param name="WasMatch">Wurde ein Spiel durchgefuehrt.</param>
        public void CalculateNewPlayerValues(bool WasMatch) {
            for (int i = 0; i < PlayerPool.PlayerPoolSize; i++) {
                // Passes WasMatch on to every squad member, whatever its section.
                if (this.p_AllPlayers[i] != null)
                    this.p_AllPlayers[i].CalculateNewPlayerValues(WasMatch);
            }
        }

        /// <summary>
        /// Prueft, ob die Startformation elf Spieler hat.
        /// </summary>
        /// <returns>Ja, falls die Startformation voll ist. ansonsten ist es Nein.</returns>
        public bool IsCompleteLineUp() {
            // True only when all 11 slots hold present, unsuspended players with an empty Status,
            // as counted by CountRegularPlayers.
            return (this.CountRegularPlayers == PlayerPool.RegularPlayersSize);
        }

        /// <summary>
        /// Sortiert die PlayerPools [StandardKader & AufgestellterKader] nach Position + Name.
        /// </summary>
        public void Sort() {
            // Runs the same bubble sort first on p_AllPlayers, reached through AllPlayers, and
            // then on p_RestPlayers; the eleven and the bench keep their slot order, while rest
            // indices shift, so any index later passed to ChangePlayers must be read after
            // sorting.
            for (byte j = 0; j < 2; j++) {
                Player[] Helptable = (j == 0) ? this.AllPlayers : this.p_RestPlayers;
                for (byte end = 1; end <= PlayerPool.PlayerPoolSize; end++) {
                    // Each pass walks from the last index down to end and bubbles the smallest
                    // remaining entry to index end - 1; at end = 1 the byte counter stops at 0
                    // without going below it.
                    for (byte i = (byte)(PlayerPool.PlayerPoolSize - 1); i >= end; i--) {
                        // An entry moves ahead of a null, of a higher FieldPosition enum value, or
                        // of the same position with a greater Surname by CompareTo; players thus
                        // come first, grouped by position then surname, and nulls gather at the
                        // end.
                        if (Helptable[i] != null && (Helptable[i - 1] == null ||
                                (Helptable[i].FieldPosition < Helptable[i - 1].FieldPosition ||
                                        (Helptable[i].FieldPosition == Helptable[i - 1].FieldPosition && Helptable[i].Surname.CompareTo(Helptable[i - 1].Surname) < 0))
                                )) {
                            // Change
                            Player HelpPlayer = Helptable[i - 1];
                            Helptable[i - 1] = Helptable[i];
                            Helptable[i] = HelpPlayer;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fuegt einen neuen Spieler hinzu.
        /// </summary>
        /// <param name="NewPlayer">Der Spieler.</param>
        public void Add(Player NewPlayer) {
            // The first null slot of the full squad takes the new player; a full squad throws
            // before anything changes.
            int Index = 0;
            while (Index < PlayerPool.PlayerPoolSize && this.p_AllPlayers[Index] != null)
                Index++;
            if (Index == PlayerPool.PlayerPoolSize)
                throw new FullPlayerPoolException("Die maximale Kadergröße beträgt " + PlayerPool.PlayerPoolSize + "!");
            this.p_AllPlayers[Index] = NewPlayer;
            // The rest array gets the player at its own first null slot, which can differ from its
            // index in p_AllPlayers.
            Index = 0;
            while (Index < PlayerPool.PlayerPoolSize && this.p_RestPlayers[Index] != null)
                Index++;
            this.p_RestPlayers[Index] = NewPlayer;
            // Status is set to None to match its place in the rest array, before Sort reorders
            // both arrays.
            NewPlayer.ChangePlayStatus(Player.PlayerPoolStati.None);
            this.Sort();
        }

        /// <summary>
        /// Entfernt den uebergebenen Spieler.
        /// </summary>
        /// <param name="OldPlayer">Der zu entfernende Spieler.</param>
        public void Remove(Player OldPlayer) {
            // Finds OldPlayer by reference in the full squad; if absent,
            // PlayerNotInPlayerPoolException is thrown and nothing has changed.
            int Index = 0;
            while (Index < PlayerPool.PlayerPoolSize && this.p_AllPlayers[Index] != OldPlayer) Index++;
            if (Index == PlayerPool.PlayerPoolSize)
                throw new PlayerNotInPlayerPoolException("Der zu entfernende Spieler ist nicht im Kader!");
            int ArrayIndex = 0;
            // The section searched follows OldPlayer's PlayStatus; if it is not found there, the
            // exception leaves the player still in p_AllPlayers.
            switch (OldPlayer.PlayStatus) {
                case Player.PlayerPoolStati.Regular:
                    while (ArrayIndex < PlayerPool.RegularPlayersSize && this.p_RegularPlayers[ArrayIndex] != OldPlayer) ArrayIndex++;
                    if (ArrayIndex == PlayerPool.RegularPlayersSize)
                        throw new PlayerNotInPlayerPoolException("Der zu entfernende Spieler ist nicht in der Aufstellung!");
                    // The lineup slot is just cleared, so removing a regular from a full eleven
                    // makes IsCompleteLineUp false.
                    this.p_RegularPlayers[ArrayIndex] = null;
                    break;
                case Player.PlayerPoolStati.Substitute:
                    while (ArrayIndex < PlayerPool.SubstitutePlayersSize && this.p_SubstitutePlayers[ArrayIndex] != OldPlayer) ArrayIndex++;
                    if (ArrayIndex == PlayerPool.SubstitutePlayersSize)
                        throw new PlayerNotInPlayerPoolException("Der zu entfernende Spieler ist nicht auf der Bank!");
                    this.p_SubstitutePlayers[ArrayIndex] = null;
                    break;
                case Player.PlayerPoolStati.None:
                    while (ArrayIndex < PlayerPool.PlayerPoolSize && this.p_RestPlayers[ArrayIndex] != OldPlayer) ArrayIndex++;
                    if (ArrayIndex == PlayerPool.PlayerPoolSize)
                        throw new PlayerNotInPlayerPoolException("Der zu entfernende Spieler ist nicht auf der Tribüne!");
                    this.p_RestPlayers[ArrayIndex] = null;
                    break;
            }
            // The squad slot is cleared last, and Sort then moves the remaining players ahead of
            // the nulls.
            this.p_AllPlayers[Index] = null;
            this.Sort();
        }

        #endregion
    }
}
