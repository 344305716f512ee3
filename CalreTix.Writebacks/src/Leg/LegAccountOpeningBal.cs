/*
 * Describes a row whose properties are filled by position from source columns 0 through 25. Column
 * 0 is an account code, column 1 is a year number, and the remaining columns are twenty-four
 * decimal budget amounts. The class has no logic of its own, so any reading, checking or saving is
 * inherited from BasicBase.
 */
using md.Types;
using md.Types.Writeback;
using md.Library;

namespace CalreTix.Writebacks.Leg
{
    public class LegAccountOpeningBal : BasicBase 
    {
        /// <summary>
        /// Column 0 is tied by the FK attribute to LegAccountSpecial, so the account code is
        /// expected to match a row there.
        /// </summary>
        [From(0)][FK("LegAccountSpecial", true)]
        public string AccountCode { get; set; }
        [From(1)]
        public int YearNumber { get; set; }
        /// <summary>
        /// The budget columns form two blocks of twelve. Columns 2–13 fill Budget101–Budget112 and
        /// columns 14–25 fill Budget201–Budget212. For example, Budget105 reads column 6 and
        /// Budget203 reads column 16.
        /// </summary>
        [From(2)]
        public decimal Budget101 { get; set; }
        [From(3)]
        public decimal Budget102 { get; set; }
        [From(4)]
        public decimal Budget103 { get; set; }
        [From(5)]
        public decimal Budget104 { get; set; }
        [From(6)]
        public decimal Budget105 { get; set; }
        [From(7)]
        public decimal Budget106 { get; set; }
        [From(8)]
        public decimal Budget107 { get; set; }
        [From(9)]
        public decimal Budget108 { get; set; }
        [From(10)]
        public decimal Budget109 { get; set; }
        [From(11)]
        public decimal Budget110 { get; set; }
        [From(12)]
        public decimal Budget111 { get; set; }
        [From(13)]
        public decimal Budget112 { get; set; }
        [From(14)]
        public decimal Budget201 { get; set; }
        [From(15)]
        public decimal Budget202 { get; set; }
        [From(16)]
        public decimal Budget203 { get; set; }
        [From(17)]
        public decimal Budget204 { get; set; }
        [From(18)]
        public decimal Budget205 { get; set; }
        [From(19)]
        public decimal Budget206 { get; set; }
        [From(20)]
        public decimal Budget207 { get; set; }
        [From(21)]
        public decimal Budget208 { get; set; }
        [From(22)]
        public decimal Budget209 { get; set; }
        [From(23)]
        public decimal Budget210 { get; set; }
        [From(24)]
        public decimal Budget211 { get; set; }
        [From(25)]
        public decimal Budget212 { get; set; }
        public LegAccountOpeningBal() { }
    }
}
