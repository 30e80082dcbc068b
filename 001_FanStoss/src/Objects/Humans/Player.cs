/*
 * Represents a footballer with form, motivation, match practice, stamina and nine skill values
 * held as bytes. The full constructor rejects strengths above 100 and rolls random form,
 * motivation and stamina. It derives each skill from the given strength using a position-dependent
 * factor and a small random spread, then sets the salary from the resulting BasicStrength.
 * StakeStrength, Marketvalue and the value updates in CalculateNewPlayerValues are all delegated
 * to PlayerValues.
 */
using System;
using System.Collections.Generic;
using PlayerValues;
using FanStoss.Objects.Club;
using FanStoss.Game.Statistics;

namespace FanStoss.Objects.Humans
{
    [Serializable]
    class Player : Human
    {
        /// <summary>
        /// One generator is shared by all instances, and every random roll in this class draws from
        /// it. The values a player gets therefore depend on how many rolls came before.
        /// </summary>
        private static Random Rnd = new Random();
        public enum FieldPositions
        {
            Goalkeeper,
            Defense,
            Midfield,
            Forward
        }

        /// <summary>
        /// Only Regular counts as playing in CalculateNewPlayerValues and gets the higher skill
        /// roll in CreateCharacteristicPoints; Substitute and None are treated alike in both
        /// places.
        /// </summary>
        public enum PlayerPoolStati
        {
            Regular,
            Substitute,
            None,
        }

        public enum PlayerStati
        {
            Suspended,
            Injured,
        }

        private Team p_Team;
        private FieldPositions p_FieldPosition;
        private PlayerPoolStati p_PlayStatus;

        /// <summary>
        /// Set to a random 90 to 110 at creation and later replaced by CalculateBasicForm.
        /// </summary>
        private byte p_BasicForm; //0 - 200
        private byte p_DailyForm; //0 - 200
        private byte p_Motivation; //0 - 125
        private byte p_Playpraxis; //0 - 100
        private byte p_Stamina; //0 - 100

        #region Characteristic Points
        private byte p_Reflex; //0 - 100
        private byte p_PenaltyAreaDomination; //0 - 100
        private byte p_OneToOne; //0 - 100
        private byte ReflexSub; //0 - 100
        private byte PenaltyAreaDominationSub; //0 - 100
        private byte OneToOneSub; //0 - 100

        private byte p_Duel; //0 - 100
        private byte p_Intelligence; //0 - 100
        private byte p_Pass; //0 - 100
        private byte p_Cent; //0 - 100
        private byte p_ShotStrength; //0 - 100
        private byte p_Header; //0 - 100
        private byte DuelSub; //0 - 100
        private byte IntelligenceSub; //0 - 100
        private byte PassSub; //0 - 100
        private byte CentSub; //0 - 100
        private byte ShotStrengthSub; //0 - 100
        private byte HeaderSub; //0 - 100
        #endregion

        /// <summary>
        /// Starts empty. The public Status property returns this same list, so callers can add or
        /// remove entries directly.
        /// </summary>
        private List<PlayerStati> p_Status;
        /// <summary>
        /// A value above zero makes IsSuspended true. CalculateNewPlayerValues then counts the
        /// match neither as played nor as missed.
        /// </summary>
        private byte p_SuspendedMatches;
        private bool p_ActualSuspended;
        private DateTime p_InjuredUntil;

        private long p_Salary;
        private PlayerSeasonStatistics p_SeasonStatistics;
        private PlayerAllTimeStatistics p_AllTimeStatistics;

        /// <summary>
        /// Streak counters that CalculateNewPlayerValues updates and passes to CalculateMotivation.
        /// </summary>
        private short MatchesInRow;
        private short NoMatchesInRow;

        //Properties
        public Team Team { get { return this.p_Team; } }
        public FieldPositions FieldPosition { get { return this.p_FieldPosition; } }
        public PlayerPoolStati PlayStatus { get { return p_PlayStatus; } }
        /// <summary>
        /// Goalkeepers are rated by the three keeper skills and everyone else by the six field
        /// skills. The sum is divided as a float, so the fraction stays, e.g. (70+71+73)/3 gives
        /// 71.33.
        /// </summary>
        public float BasicStrength
        {
            get
            {
                if (p_FieldPosition == FieldPositions.Goalkeeper)
                {
                    return (p_Reflex + p_PenaltyAreaDomination + p_OneToOne) / 3f;
                }
                else
                {
                    return (p_Duel + p_Intelligence + p_Pass + p_Cent + p_ShotStrength + p_Header) / 6f;
                }
            }
        }
        public float StakeStrength
        {
            get
            {
                // Recomputed on every read from BasicStrength and the current form, motivation,
                // practice and stamina, so it changes as soon as any of those change.
                return new PlayerValues.PlayerValues().CalculateStakeStrength(this.BasicStrength, this.p_DailyForm, this.p_BasicForm, this.p_Motivation, this.p_Playpraxis, this.p_Stamina);
            }
        }

        public byte BasicForm { get { return this.p_BasicForm; } }
        public byte DailyForm { get { return this.p_DailyForm; } }
        public byte Motivation { get { return this.p_Motivation; } }
        public byte Playpraxis { get { return this.p_Playpraxis; } }
        public byte Stamina { get { return this.p_Stamina; } }
        public byte Reflex { get { return this.p_Reflex; } }
        public byte PenaltyAreaDomination { get { return this.p_PenaltyAreaDomination; } }
        public byte OneToOne { get { return this.p_OneToOne; } }
        public byte Duel { get { return this.p_Duel; } }
        public byte Intelligence { get { return this.p_Intelligence; } }
        public byte Pass { get { return this.p_Pass; } }
        public byte Cent { get { return this.p_Cent; } }
        public byte ShotStrength { get { return this.p_ShotStrength; } }
        public byte Header { get { return this.p_Header; } }
        public List<PlayerStati> Status { get { return p_Status; } }
        public DateTime InjuredUntil { get { return p_InjuredUntil; } }
        public bool ActualSuspended { get { return this.p_ActualSuspended; } set { this.p_ActualSuspended = value; } }
        public byte SuspendedMatches { get { return this.p_SuspendedMatches; } set { this.p_SuspendedMatches = value; } }
        public bool IsSuspended { get { return this.p_SuspendedMatches > 0; } }

        /// <summary>
        /// Also computed on each read, so reading it evaluates BasicStrength and StakeStrength as
        /// well.
        /// </summary>
        public long Marketvalue { get { return new PlayerValues.PlayerValues().CalculateMarketvalue(this.BasicStrength, this.StakeStrength); } }
        public long Salary { get { return this.p_Salary; } }

        public PlayerSeasonStatistics SeasonStatistics { get { return this.p_SeasonStatistics; } }
        public PlayerAllTimeStatistics AllTimeStatistics { get { return this.p_AllTimeStatistics; } }

        /// <summary>
        /// Tool only! Do not use within the game
        /// </summary>
        public Player(string Surname, string Lastname, Gender Gender, FieldPositions FieldPosition, byte Strength)
            : this(Surname, Lastname, Gender, new DateTime(), null, FieldPosition, PlayerPoolStati.None, Strength)
        {
        }

        /// <summary>
        /// Strength is the 0 to 100 base for every skill. Team may be null, as the tool constructor
        /// passes, and DayOfBirth goes to the Human base.
        /// </summary>
        public Player(string Surname, string Lastname, Gender Gender, DateTime DayOfBirth, Team Team, FieldPositions FieldPosition, PlayerPoolStati PlayStatus, byte Strength)
            : base(Surname, Lastname, Gender, DayOfBirth)
        {

            PlayerValues.PlayerValues PlayerValues = new PlayerValues.PlayerValues();
            float MainCharacteristic, SubCharacteristic;

            // Checked before any field is set, although the base constructor has already run by
            // this point.
            if (Strength > 100)
            {
                throw new ArgumentOutOfRangeException("Die Grundstärke muss einen Wert zwischen 0 und 100 haben!");
            }

            this.p_Team = Team;
            this.p_FieldPosition = FieldPosition;
            this.p_PlayStatus = PlayStatus;
            // Rnd.Next(21) yields 0 to 20, so BasicForm lands between 90 and 110, inside the 0 to
            // 120 range checked below.
            this.p_BasicForm = Convert.ToByte(Rnd.Next(21) + 90);
            
            if (this.p_BasicForm < 0 || this.p_BasicForm > 120)
            {
                throw new ArgumentOutOfRangeException("Die Form muss einen Wert zwischen 0 und 120 haben!");
            }

            // BasicForm is passed as both arguments, as if the previous daily form equalled the
            // basic form.
            this.p_DailyForm = PlayerValues.CalculateDailyForm(this.p_BasicForm, this.p_BasicForm);

            // 95 plus 0 to 5 gives a motivation of 95 to 100.
            this.p_Motivation = Convert.ToByte(95 + Rnd.Next(6));
            if (this.p_Motivation < 0 || this.p_Motivation > 100)
            {
                throw new ArgumentOutOfRangeException("Die Motivation muss einen Wert zwischen 0 und 100 haben!");
            }

            this.p_Playpraxis = 100;

            // 80 plus 0 to 20 gives a stamina of 80 to 100.
            this.p_Stamina = Convert.ToByte(Rnd.Next(21) + 80);
            if (this.p_Stamina < 0 || this.p_Stamina > 100)
            {
                throw new ArgumentOutOfRangeException("Die Ausdauer muss einen Wert zwischen 0 und 100 haben!");
            }

            // Goalkeepers get full keeper skills and 40 percent field skills, while outfield
            // players get 25 percent keeper skills and full field skills.
            if (FieldPosition == FieldPositions.Goalkeeper)
            {
                MainCharacteristic = 1.0f;
                SubCharacteristic = 0.4f;
            }
            else
            {
                MainCharacteristic = 0.25f;
                SubCharacteristic = 1.0f;
            }

            // Each skill calls CreateCharacteristicPoints separately, so each one gets its own
            // random offset.
            p_Reflex = this.CreateCharacteristicPoints(MainCharacteristic, Strength, PlayStatus);
            p_PenaltyAreaDomination = this.CreateCharacteristicPoints(MainCharacteristic, Strength, PlayStatus);
            p_OneToOne = this.CreateCharacteristicPoints(MainCharacteristic, Strength, PlayStatus);
            p_Duel = this.CreateCharacteristicPoints(SubCharacteristic, Strength, PlayStatus);
            p_Intelligence = this.CreateCharacteristicPoints(SubCharacteristic, Strength, PlayStatus);
            p_Pass = this.CreateCharacteristicPoints(SubCharacteristic, Strength, PlayStatus);
            p_Cent = this.CreateCharacteristicPoints(SubCharacteristic, Strength, PlayStatus);
            p_ShotStrength = this.CreateCharacteristicPoints(SubCharacteristic, Strength, PlayStatus);
            p_Header = this.CreateCharacteristicPoints(SubCharacteristic, Strength, PlayStatus);

            ReflexSub = 50;
            PenaltyAreaDominationSub = 50;
            OneToOneSub = 50;

            DuelSub = 50;
            IntelligenceSub = 50;
            PassSub = 50;
            CentSub = 50;
            ShotStrengthSub = 50;
            HeaderSub = 50;

            this.p_Status = new List<PlayerStati>();
            this.p_InjuredUntil = new DateTime();
            this.p_SuspendedMatches = 0;
            p_ActualSuspended = false;
            this.MatchesInRow = 0;
            this.NoMatchesInRow = 0;

            // Must come after all skills are set, because BasicStrength reads them; any earlier
            // and the salary would be based on zero skills.
            this.p_Salary = PlayerValues.CalculateSalary(this.BasicStrength);
            this.p_SeasonStatistics = new PlayerSeasonStatistics();
            this.p_AllTimeStatistics = new PlayerAllTimeStatistics();

        }

        /// <summary>
        /// Only the pool status changes; the skills rolled at construction stay as they are, but
        /// later CalculateNewPlayerValues calls depend on this value.
        /// </summary>
        public void ChangePlayStatus(PlayerPoolStati PlayStatus)
        {
            this.p_PlayStatus = PlayStatus;
        }

        /// <summary>
        /// Calculates the new values of the player after playing a match.
        /// </summary>
        /// <param name="WasMatch">True if the player played, false if the player didn´t.</param>
        public void CalculateNewPlayerValues(bool WasMatch)
        {
            PlayerValues.PlayerValues PlayerValues = new PlayerValues.PlayerValues();

            if (WasMatch)
            {
                // Example: a Regular, unsuspended player with MatchesInRow 3 and NoMatchesInRow 5
                // ends with 4 and 2, because of integer halving. Everyone else has MatchesInRow
                // reset, and a suspended player keeps NoMatchesInRow unchanged.
                if (this.p_PlayStatus == PlayerPoolStati.Regular && this.IsSuspended == false)
                {
                    this.MatchesInRow++;
                    this.NoMatchesInRow /= 2;
                }
                else
                {
                    if (this.IsSuspended == false)
                    {
                        this.NoMatchesInRow++;
                    }
                    this.MatchesInRow = 0;
                }

                // The streak counters must be updated above before CalculateMotivation reads them.
                // Form is not touched in this branch.
                this.p_Playpraxis = PlayerValues.CalculatePlaypraxis(this.p_PlayStatus == PlayerPoolStati.Regular, this.p_Playpraxis);
                this.p_Motivation = PlayerValues.CalculateMotivation(this.p_PlayStatus == PlayerPoolStati.Regular, this.MatchesInRow, this.NoMatchesInRow, this.p_Motivation);
                this.p_Stamina = PlayerValues.CalculateStamina(true, this.p_PlayStatus == PlayerPoolStati.Regular, this.p_Stamina);
            }
            else
            {
                // Without a match, practice decays as for a non-player, form is recalculated and
                // stamina is updated with both flags false.
                this.p_Playpraxis = PlayerValues.CalculatePlaypraxis(false, this.p_Playpraxis);
                this.p_BasicForm = PlayerValues.CalculateBasicForm(this.p_DailyForm, this.p_BasicForm);
                // Uses the BasicForm set on the previous line together with the old DailyForm, so
                // swapping these two lines changes the result.
                this.p_DailyForm = PlayerValues.CalculateDailyForm(this.p_DailyForm, this.p_BasicForm);
                this.p_Stamina = PlayerValues.CalculateStamina(false, false, this.p_Stamina);
            }
        }

        /// <summary>
        /// Change the Club of the player to another club.
        /// </summary>
        /// <param name="NewClub">New club the player is playing for.</param>
        public void ChangeClub(Team NewClub)
        {
            // Only the team reference changes; PlayStatus and statistics stay as they are.
            this.p_Team = NewClub;
        }

        /// <summary>
        /// A Regular gets an offset of Rnd.Next(6)-2, which is -2 to +3, and others get
        /// Rnd.Next(7)-4, which is -4 to +2. The result is floor(Factor*(Strength+Offset)).
        /// Example: an outfielder with strength 60, keeper factor 0.25 and offset +3 gets
        /// floor(15.75) = 15.
        /// </summary>
        private byte CreateCharacteristicPoints(float Factor, byte Strength, PlayerPoolStati PlayStatus)
        {
            int Value;

            if (PlayStatus == PlayerPoolStati.Regular)
            {
                Value = Rnd.Next(6) - 2;
            }
            else
            {
                Value = Rnd.Next(7) - 4;
            }

            // The result is clamped to 0 to 100. Strength 100 with offset +3 and factor 1.0 gives
            // 103, returned as 100; strength 1 with offset -4 gives -3, returned as 0.
            if (Math.Floor(Factor * (Strength + Value)) > 100)
            {
                return 100;
            }
            else if (Math.Floor(Factor * (Strength + Value)) < 0)
            {
                return 0;
            }
            else
            {
                return Convert.ToByte(Math.Floor(Factor * (Strength + Value)));
            }
        }
    }
}
