/*
 * Computes a player's derived values from bounded inputs: a match strength scaled from basic
 * strength, new form, play-practice, motivation and stamina values, a market value and a salary.
 * Each update method checks its percent or form arguments against the constants and throws
 * ArgumentOutOfRangeException when one is out of range. It then computes in int or double and
 * clamps the result back into range. The shared random generator is used by daily form, stamina
 * and salary. Market value and salary index 101-entry tables by the whole part of basic strength,
 * so that strength must lie in 0..100.
 */
using System;

namespace PlayerValues
{
	public class PlayerValues
	{
		#region Constants
		/// <summary>
		/// The percent bounds (0..100) and the form bounds (0..120) are used both to validate
		/// arguments and to clamp results.
		/// </summary>
		public const byte MinPercent = 0;
		public const byte MaxPercent = 100;
		public const byte MinCharacteristicPoint = 0;
		public const byte MaxCharacteristicPoint = 100;
		public const byte MinFormPoint = 0;
		public const byte MaxFormPoint = 120;
		#endregion

		#region Variables
		/// <summary>
		/// Has 101 entries, one per whole basic strength 0..100. Indices beyond that throw.
		/// </summary>
		private long[] MarketValues = { 100, 100, 100, 120, 120, 140, 150, 170, 200, 200, 250, 250, 300, 400, 500, 600, 750, 900, 1000, 1200, 1500, 2000, 2500, 3000, 3500, 4500, 5500, 7000, 8500, 10000, 12000, 14000, 16000, 19000, 22000, 25000, 28000, 32000, 36000, 40000, 45000, 50000, 55000, 60000, 65000, 70000, 77500, 85000, 92500, 100000, 110000, 120000, 130000, 140000, 150000, 165000, 180000, 200000, 225000, 250000, 275000, 300000, 325000, 350000, 375000, 400000, 450000, 450000, 500000, 550000, 600000, 650000, 700000, 750000, 800000, 850000, 900000, 950000, 1000000, 1100000, 1250000, 1500000, 1750000, 2000000, 2250000, 2500000, 2750000, 3000000, 3500000, 4000000, 5000000, 6000000, 7000000, 8500000, 10000000, 11500000, 13000000, 15000000, 17500000, 20000000, 25000000 };

		/// <summary>
		/// Also has 101 entries, one per whole basic strength 0..100. The largest is 12000 * 500 =
		/// 6,000,000, which fits in an int.
		/// </summary>
		private int[] SalaryValues = { 1200, 1200, 1200, 1200, 1300, 1400, 1500, 1500, 1600, 1750, 1900, 2000, 2200, 4 * 600, 2400, 2400, (10 * 250), 11 * 250, 2750, 3000, 3000, 13 * 250, 3250, 3500, 3500, 8 * 500, (8 * 500), 9 * 500, 10 * 500, 12 * 500, 14 * 500, 16 * 500, 20 * 500, 20 * 500, 24 * 500, 28 * 500, 32 * 500, 36 * 500, 40 * 500, 45 * 500, 50 * 500, 50 * 500, 55 * 500, 55 * 500, 60 * 500, 60 * 500, 70 * 500, 70 * 500, 80 * 500, 90 * 500, 100 * 500, 120 * 500, 140 * 500, 180 * 500, 220 * 500, 260 * 500, 300 * 500, 350 * 500, 400 * 500, 450 * 500, 500 * 500, 500 * 500, 550 * 500, 600 * 500, 600 * 500, 700 * 500, 700 * 500, 800 * 500, 800 * 500, 900 * 500, 900 * 500, 1000 * 500, 1000 * 500, 1000 * 500, 1100 * 500, 1100 * 500, 1200 * 500, 1200 * 500, 1300 * 500, 1300 * 500, 1400 * 500, 1400 * 500, 1500 * 500, 1500 * 500, 1600 * 500, 1800 * 500, 2000 * 500, 2200 * 500, 2400 * 500, 2800 * 500, 3200 * 500, 4000 * 500, 4800 * 500, 5600 * 500, 6400 * 500, 7000 * 500, 8000 * 500, 9000 * 500, 10000 * 500, 11000 * 500, 12000 * 500 };

		/// <summary>
		/// Shared by all instances. Every constructor call replaces it with a new generator.
		/// </summary>
		private static Random Rnd = new Random();
		#endregion

		public PlayerValues()
		{
			Rnd = new Random();
		}

		#region Methods

		#region Get Player Values
		public float CalculateStakeStrength(float BasicStrength, byte DailyForm, byte BasicForm, byte Motivation, byte Playpraxis, byte Stamina)
		{
			if (DailyForm < MinFormPoint || DailyForm > MaxFormPoint)
				throw new System.ArgumentOutOfRangeException(nameof(DailyForm), "Die Tagesform muss einen Wert zwischen " + MinFormPoint + " und " + MaxFormPoint + " haben!");
			if (BasicForm < MinFormPoint || BasicForm > MaxFormPoint)
				throw new System.ArgumentOutOfRangeException(nameof(BasicForm), "Die Grundform muss einen Wert zwischen " + MinFormPoint + " und " + MaxFormPoint + " haben!");
			if (Motivation < MinPercent || Motivation > MaxPercent)
				throw new System.ArgumentOutOfRangeException(nameof(Motivation), "Die Motivation muss einen Wert zwischen " + MinPercent + " und " + MaxPercent + " haben!");
			if (Playpraxis < MinPercent || Playpraxis > MaxPercent)
				throw new System.ArgumentOutOfRangeException(nameof(Playpraxis), "Die Spielpraxis muss einen Wert zwischen " + MinPercent + " und " + MaxPercent + " haben!");
			if (Stamina < MinPercent || Stamina > MaxPercent)
				throw new System.ArgumentOutOfRangeException(nameof(Stamina), "Die Ausdauer muss einen Wert zwischen " + MinPercent + " und " + MaxPercent + " haben!");

			// Averages four ratios and scales basic strength by the result. With Motivation 95,
			// Playpraxis 90, both forms 100 and Stamina 90, each ratio is 1, so the result equals
			// BasicStrength. With every input at its maximum, the factor is about 1.12.
			return Convert.ToSingle(BasicStrength * ((Motivation / 95.0 + Playpraxis / 90.0 + (DailyForm * 0.75 + BasicForm * 0.25) / 100 + Stamina / 90.0) / 4));
		}

		public byte CalculateBasicForm(byte DailyForm, byte BasicForm)
		{
			if (DailyForm < MinFormPoint || DailyForm > MaxFormPoint)
				throw new System.ArgumentOutOfRangeException(nameof(DailyForm), "Die Tagesform muss einen Wert zwischen " + MinFormPoint + " und " + MaxFormPoint + " haben!");
			if (BasicForm < MinFormPoint || BasicForm > MaxFormPoint)
				throw new System.ArgumentOutOfRangeException(nameof(BasicForm), "Die Grundform muss einen Wert zwischen " + MinFormPoint + " und " + MaxFormPoint + " haben!");

			// Moves away from the old basic form by half the gap, using int division that
			// truncates toward zero. Daily 80 and basic 60 give 80 + 10 = 90. Daily 60 and basic
			// 81 give 60 + (-21)/2 = 50. Daily 0 and basic 120 give -60, which clamps to 0.
			if (DailyForm + (DailyForm - BasicForm) / 2 > MaxFormPoint)
				return MaxFormPoint;
			if (DailyForm + (DailyForm - BasicForm) / 2 < MinFormPoint)
				return MinFormPoint;
			return Convert.ToByte(DailyForm + (DailyForm - BasicForm) / 2);
		}

		public byte CalculateDailyForm(byte DailyForm, byte BasicForm)
		{
			if (DailyForm < MinFormPoint || DailyForm > MaxFormPoint)
				throw new System.ArgumentOutOfRangeException(nameof(DailyForm), "Die Tagesform muss einen Wert zwischen " + MinFormPoint + " und " + MaxFormPoint + " haben!");
			if (BasicForm < MinFormPoint || BasicForm > MaxFormPoint)
				throw new System.ArgumentOutOfRangeException(nameof(BasicForm), "Die Grundform muss einen Wert zwischen " + MinFormPoint + " und " + MaxFormPoint + " haben!");

			// Rnd.Next(11) yields 0..10, so the offset is -5..5.
			short Accidence = Convert.ToInt16((Rnd.Next(11)) - 5);

			// Takes the truncated mean plus the offset. Daily 90 and basic 71 give 80, which
			// yields 75..85 before clamping to 0..120.
			if ((DailyForm + BasicForm) / 2 + Accidence > MaxFormPoint)
				return MaxFormPoint;
			if ((DailyForm + BasicForm) / 2 + Accidence < MinFormPoint)
				return MinFormPoint;
			return Convert.ToByte((DailyForm + BasicForm) / 2 + Accidence);
		}

		public byte CalculatePlaypraxis(bool HasPlayed, byte Playpraxis)
		{
			if (Playpraxis < MinPercent || Playpraxis > MaxPercent)
				throw new System.ArgumentOutOfRangeException(nameof(Playpraxis), "Die Spielpraxis muss einen Wert zwischen " + MinPercent + " und " + MaxPercent + " haben!");

			int NewPlaypraxis;

			if (HasPlayed)
			{
				// At most 100 + 2 = 102 before the cap to 100.
				NewPlaypraxis = Playpraxis + 2;
				if (NewPlaypraxis > MaxPercent)
					return MaxPercent;
			}
			else
			{
				// Without a match, play practice is returned unchanged.
				NewPlaypraxis = Playpraxis;
				if (NewPlaypraxis < MinPercent)
					return MinPercent;
			}
			return Convert.ToByte(NewPlaypraxis);
		}

		public byte CalculateMotivation(bool HasPlayed, Int16 MatchesInRow, Int16 NoMatchesInRow, byte Motivation)
		{
			if (Motivation < MinPercent || Motivation > MaxPercent)
				throw new System.ArgumentOutOfRangeException(nameof(Motivation), "Die Motivation muss einen Wert zwischen " + MinPercent + " und " + MaxPercent + " haben!");

			if (MatchesInRow < 0)
				throw new System.ArgumentOutOfRangeException(nameof(MatchesInRow), "Die Anzahl der Spiele in Reihe muss größer als -1 sein!");

			if (NoMatchesInRow < 0)
				throw new System.ArgumentOutOfRangeException(nameof(NoMatchesInRow), "Die Anzahl der Nicht-Spiele in Reihe muss größer als -1 sein!");

			int NewMotivation;

			if (HasPlayed)
			{
				// The gain grows with the square of the streak, using int division. A streak of 0
				// adds 4/36 = 0, a streak of 4 adds 1 and a streak of 10 adds 4. NoMatchesInRow is
				// validated but not used on this branch.
				NewMotivation = Motivation + ((MatchesInRow + 2) * (MatchesInRow + 2)) / 36;
				if (NewMotivation > MaxPercent)
					return MaxPercent;
			}
			else
			{
				// The loss uses the same pattern with divisor 55. Streaks of 0..5 lose nothing, a
				// streak of 6 loses 1 and a streak of 10 loses 2.
				NewMotivation = Motivation - ((NoMatchesInRow + 2) * (NoMatchesInRow + 2)) / 55;
				if (NewMotivation < MinPercent)
					return MinPercent;
			}
			return Convert.ToByte(NewMotivation);
		}

		public byte CalculateStamina(bool WasMatch, bool HasPlayed, byte Stamina)
		{
			if (Stamina < MinPercent || Stamina > MaxPercent)
				throw new System.ArgumentOutOfRangeException(nameof(Stamina), "Die Ausdauer muss einen Wert zwischen " + MinPercent + " und " + MaxPercent + " haben!");

			int NewStamina;

			// Playing in a match costs 12..16 points. Any other case restores 0..2 points.
			if (WasMatch && HasPlayed)
				NewStamina = Stamina + ((Rnd.Next(5) + 12) * -1);
			else
				NewStamina = Stamina + Rnd.Next(3);

			if (NewStamina > MaxPercent)
				return MaxPercent;
			if (NewStamina < MinPercent)
				return MinPercent;
			return Convert.ToByte(NewStamina);
		}

		public long CalculateMarketvalue(float BasicStrength, float StakeStrength)
		{
			float factor;

			// A float division by 0 doesn't throw, so BasicStrength 0 is checked beforehand.
			if (BasicStrength == 0)
			{
				factor = 1;
			}
			else
			{
				factor = StakeStrength / BasicStrength;
			}

			// The ratio never drops below 0.75, so weak current strength lowers the value by at
			// most a quarter.
			if (factor < 0.75)
				factor = 0.75f;

			// The table value is adjusted by 0.1% per whole point above or below 50. Basic 60 and
			// stake 60 give 275000 * 1.01 = 277750. Basic 0 gives factor 1 and 100 * 0.95 = 95. A
			// negative floor makes Convert.ToByte throw OverflowException.
			return Convert.ToInt64(Math.Floor(factor * (MarketValues[Convert.ToByte(Math.Floor(BasicStrength))] * (1 + Math.Floor(BasicStrength - 50) / 1000))));
		}

		public int CalculateSalary(float BasicStrength)
		{
			// Varies the table salary by a factor in 0.9 up to just under 1.1, then rounds to the
			// nearest int. Strength 50 looks up 50000, giving 45000..55000.
			return Convert.ToInt32(SalaryValues[Convert.ToByte(Math.Floor(BasicStrength))] * (1 + (Rnd.Next(20000) - 10000) / 100000.0));
		}
		#endregion

		#endregion
	}
}
