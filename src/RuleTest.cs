/*
 * Declares RuleTest, a class with integer fields, three delegate types and methods that assign and
 * combine local values, plus GameEvent, an enum with members valued 1 and 2. AAAAa calls Bbbb,
 * sets the instance field m_bbb, and runs a loop that exits after one pass.
 */
using System;
using System.Collections.Generic;

namespace CSharpStandard
{
    public class RuleTest
    {
        const int Aaa = 0;

        void Awake()
        {

        }
        public int _bbb = 1;
        int m_bbb = 0;

        /// <summary>
        /// The parameter defaults to 0, so new RuleTest() with no arguments is also valid.
        /// </summary>
        public RuleTest (int a = 0) {
            int bccc = 0;
        }

        public void Bbbc(int b)
        {
        }

        public void Bbbb(int b, int c)
        {
          
        }

        public void AAAAa(int jj = 1, int yy = 2)
        {
        	int ua;
            int a = 0;
            List<RuleTest> b = new List<RuleTest>();
            
            float c = 1;
            c = 2;
            float dee = 2;
            // c was reassigned to 2 just above, so dee becomes 2 - 1 = 1.
            dee = c - 1;
            Bbbb(0, 1);

            // Overwrites the field's initial 0 on this instance.
            m_bbb = -5;

            int d = 0;
            d = 5;

            try
            {
                
            }
            catch (Exception e)
            {
            }
            int ub, uc, ud, ue, uf;

            RuleTest[] zz;
            GameEvent ff;

            int ff1, ff2;
            // The loop condition is constant, so the body breaks after its first pass.
            while(true){
            bool cc = true;
            break;
            }
        }

        public void TestFunc()
        {
            int a = 0;
            a = 9;
            
            // The body breaks after its first pass, so TestFunc returns to its caller.
            while(true){
            	int b = 0;
            	b = 10;
            	break;
            }
        }
        static int abc = 0;
        public static Int32 s_aaa = 0;
        /// <summary>
        /// Any void method taking two ints, such as Bbbb, matches Test, Test1 and Test2.
        /// </summary>
        public delegate void Test(int _a,int AAA);
        
        public delegate void Test1(int _a,int AAA);
        public delegate void Test2(int _a,int AAA);
    }

    public enum GameEvent
    {
        /// <summary>
        /// Numbering starts at 1, so default(GameEvent), which is 0, matches no named member.
        /// </summary>
        Game = 1,
        Gee = 2,
        
    }
}
