using System;

namespace swfeedback {
    //currently it receives the string and calculates a checksum over its characters,
    //feeding the low byte and then the high byte of each character.
    public class checksum {
        private UInt16 r;
        private UInt16 c1;
        private UInt16 c2;
        private UInt32 sum;


        public UInt32 getChecksum(string s) {
            clear(); //always clears, doesn't accumulate.
            add( s); 
            // An empty string returns 0.
            return sum;
        }
        
        //ctor, calls clear.
        public checksum() {
            clear();
        }
        
        private UInt32 get() {
            return sum;
        }
        
        private void clear() {
            sum = 0;
            r = 55665;
            c1 = 52845;
            c2 = 22719;
        }
        
        private void add(byte value) {
            byte v = (byte)(value ^ (r >> 8));
            // The product is computed as int and the cast keeps only its low 16 bits, so r wraps
            // around instead of overflowing.
            r = (ushort)((v + r) * c1 + c2);
            // The masked byte is summed, not the input, so the same characters in another order
            // give another sum.
            sum += v;
        }
        
        private void add(string s) {
            for (int i = 0; i < s.Length; i++) {
                char tx = s[i];
                add( (byte)(tx&255));
                add((byte)(tx>>8));
            }
        }                

        private void add(byte[] b, UInt32 length) {
            for (UInt32 i = 0; i < length; i++) {
                add(b[i]);
            }
        }
    }
}
