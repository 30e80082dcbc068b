/*
 * Builds a random round-robin schedule. Create rounds the count up to even. CreateKeys shuffles
 * the numbers 1 to count-1 into a key list. GenerateMatchPlan places those keys by index
 * ("coordinate") with the circle method, keeping the highest number fixed. On each day, paired
 * coordinates sum to day-2 modulo count-1, and a coordinate paired with itself meets the fixed
 * team instead. MatchHistory, shared across days, decides which side of a pairing plays at home.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MatchPlans
{
    public static class MatchPlan
    {
        //This method provides a basic convenient interface
        public static List<List<List<byte>>> Create(byte TeamCount)
        {
            // Returns match days, each a list of [home, away] pairs of team numbers. An odd count
            // gets the plan of the next even count, whose highest number marks the free round.
            // TeamCount 255 makes 256, which Convert.ToByte rejects with an OverflowException.
            TeamCount = Convert.ToByte(TeamCount + TeamCount % 2);
            return GenerateMatchPlan(TeamCount, CreateKeys(TeamCount));
        }



        /// <summary>
        /// For the even count Create passes, returns a random order of 1 to TeamCount-1 by
        /// rejection sampling: draws from 1 to TeamCount and retries on repeats and on the fixed
        /// team's number.
        /// </summary>
        private static List<byte> CreateKeys(byte TeamCount)
        {
            Random rand = new Random();
            List<byte> Keys = new List<byte>();
            // i counts only accepted draws, so the loop ends after TeamCount-1 distinct keys;
            // TeamCount 0 or 1 gives an empty list.
            for (int i = 0; i < (TeamCount - 1); )
            {
                byte NewNumber = Convert.ToByte(rand.Next(TeamCount) + 1);
                if (Keys.Contains(NewNumber) || NewNumber == TeamCount + TeamCount % 2) continue;
                Keys.Add(NewNumber);
                i++;
            }
            return Keys;
        }



        /// <summary>
        /// Keys[c] is the team at coordinate c; the value EvenTeamCount names the fixed team in the
        /// output and marks it in place of a coordinate.
        /// </summary>
        private static List<List<List<byte>>> GenerateMatchPlan(byte TeamCount, List<byte> Keys)
        {
            // An even count n gives n-1 days of n/2 matches; count 0 gives -1 here and
            // Convert.ToByte throws OverflowException.
            byte MatchDays = Convert.ToByte(TeamCount + TeamCount % 2 - 1);
            // Receives the day's HomeHalfCoordinate after each pairing; that value stays 0 until
            // the day's fixed-team opponent is found, so 0 is often recorded.
            List<byte> MatchHistory = new List<byte>();
            byte EvenTeamCount = Convert.ToByte(TeamCount + TeamCount % 2);
            byte MatchCount = Convert.ToByte(EvenTeamCount / 2);
            List<List<List<byte>>> MatchPlan = new List<List<List<byte>>>();
            for (int i = 0; i < MatchDays; i++)
            {
                byte HomeHalfCoordinate = byte.MinValue;
                byte AwayHalfCoordinate = byte.MinValue;
                List<List<byte>> MatchDay = new List<List<byte>>();
                // Holds the coordinates used this day, plus the marker, so that no team plays
                // twice in one day.
                List<byte> coordinates = new List<byte>();
                for (int j = 0; j < MatchCount; j++)
                {
                    List<byte> Pairing = new List<byte>();

                    // Day 0 hardcodes its last match: fixed team at home against coordinate
                    // TeamCount-2, which fits the sum rule since 2(n-2) ≡ -2 mod n-1.
                    if (i == 0 && j == MatchCount - 1)
                    {
                        Pairing.Add(EvenTeamCount);
                        Pairing.Add(Keys[Keys.Count - 1]);
                        HomeHalfCoordinate = Convert.ToByte(Keys.Count - 1);
                    }
                    else
                    {
                        byte FirstHalfNumber;
                        byte SecondHalfNumber;

                        if (i % 2 == 0)
                        {
                            // AwayHalfCoordinate persists across j and only grows, pushing each
                            // pick past coordinates already used.
                            while (coordinates.Contains(Convert.ToByte((j + AwayHalfCoordinate) % (TeamCount - 1))))
                            {
                                AwayHalfCoordinate++;
                            }
                            FirstHalfNumber = Convert.ToByte(j + AwayHalfCoordinate);
                            // Example n=4, day 2, j=0: First 0, Second (1-0+2)%3 = 0; they are
                            // equal, so coordinate 0 meets the fixed team.
                            SecondHalfNumber = Convert.ToByte((TeamCount - 2 - 1 - FirstHalfNumber + i) % (TeamCount - 1));
                            if (FirstHalfNumber == SecondHalfNumber)
                            {
                                FirstHalfNumber = EvenTeamCount;
                                HomeHalfCoordinate = SecondHalfNumber;
                            }
                        }
                        else
                        {
                            do
                            {                                
                                // Odd days walk down from TeamCount-2-j, wrapping a negative value
                                // by adding TeamCount-1, and skip used coordinates by raising
                                // AwayHalfCoordinate, which also shifts Second.
                                if (TeamCount - 2 - j - AwayHalfCoordinate < 0)
                                {
                                    FirstHalfNumber = Convert.ToByte(2 * TeamCount - j - AwayHalfCoordinate - 3);
                                }
                                else
                                {
                                    FirstHalfNumber = Convert.ToByte(TeamCount - 2 - j - AwayHalfCoordinate);
                                }
                                if (coordinates.Contains(FirstHalfNumber))
                                {
                                    AwayHalfCoordinate++;
                                }
                            } while (coordinates.Contains(FirstHalfNumber));
                            SecondHalfNumber = Convert.ToByte((i - 1 + j + AwayHalfCoordinate) % (TeamCount - 1));
                            if (FirstHalfNumber == SecondHalfNumber)
                            {
                                SecondHalfNumber = EvenTeamCount;
                                HomeHalfCoordinate = FirstHalfNumber;
                            }
                        }

                        // Puts Keys[Second] at home when a side is in MatchHistory, lies below
                        // (TeamCount-2)/2, and its partner isn't the fixed team. Example n=4, day
                        // 1: pair (2,0); 0 is recorded and below 1, so Keys[0] hosts Keys[2].
                        if ((MatchHistory.Contains(FirstHalfNumber) 
                             && SecondHalfNumber != EvenTeamCount 
                             && FirstHalfNumber < (TeamCount-2)/2 + TeamCount%2) 
                             || (MatchHistory.Contains(SecondHalfNumber) 
                             && FirstHalfNumber != EvenTeamCount 
                             && SecondHalfNumber < (TeamCount - 2) / 2 + TeamCount % 2))
                        {
                            Pairing.Add(Keys[SecondHalfNumber]);
                            Pairing.Add(Keys[FirstHalfNumber]);
                        }
                        else if (FirstHalfNumber == EvenTeamCount && i < TeamCount - 3)
                        {
                            // On even days the fixed team hosts until the last two days (i >=
                            // TeamCount-3), when it plays away.
                            Pairing.Add(EvenTeamCount);
                            Pairing.Add(Keys[SecondHalfNumber]);
                        }
                        else if (FirstHalfNumber == EvenTeamCount && i >= TeamCount - 3)
                        {
                            Pairing.Add(Keys[SecondHalfNumber]);
                            Pairing.Add(EvenTeamCount);
                        }
                        else if (SecondHalfNumber == EvenTeamCount && i < TeamCount - 3)
                        {
                            // Odd days reverse this: the fixed team plays away early and hosts in
                            // the last two days.
                            Pairing.Add(Keys[FirstHalfNumber]);
                            Pairing.Add(EvenTeamCount);
                        }
                        else if (SecondHalfNumber == EvenTeamCount && i >= TeamCount - 3)
                        {
                            Pairing.Add(EvenTeamCount);
                            Pairing.Add(Keys[FirstHalfNumber]);
                        }
                        else
                        {
                            Pairing.Add(Keys[FirstHalfNumber]);
                            Pairing.Add(Keys[SecondHalfNumber]);
                        }

                        // Records both sides, including the marker, so later searches this day
                        // skip them.
                        coordinates.Add(FirstHalfNumber);
                        coordinates.Add(SecondHalfNumber);
                        MatchHistory.Add(HomeHalfCoordinate);
                    }
                    // Every day therefore holds exactly MatchCount pairings.
                    MatchDay.Add(Pairing);
                }
                MatchPlan.Add(MatchDay);
            }
            return MatchPlan;
        }
    }
}
