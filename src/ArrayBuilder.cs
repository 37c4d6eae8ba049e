/*
 * Raw pointer helpers copy count bytes in word-sized steps. memcpy copies forward in 8-byte, then
 * 4-byte, then 1-byte blocks. memmove picks its direction from the pointer order so overlapping
 * ranges still come out right. Neither checks pointers or bounds, so callers must pass ranges
 * valid for count bytes.
 */
using System.Runtime.CompilerServices;

namespace xrServerManager{
public static class ArrayBuilder{

[MethodImpl(MethodImplOptions.NoInlining)]
public unsafe static void Insert(char *src, int srclen, char *dst, int dstlen, int dstpos){

}
[MethodImpl(MethodImplOptions.NoInlining)]
public unsafe static void memcpy(byte *dst, byte *src, int count){
    // For count 13 this copies one 8-byte block, then (13%8)/4 = 1 int, then (13%8)%4 = 1 byte.
    for(int i=0;i<count/8;i++){
        *(long*)dst=*(long*)src;
        dst+=8;
        src+=8;
    }
    for(int i=0;i<(count%8)/4;i++){
        *(int*)dst=*(int*)src;
        dst+=4;
        src+=4;
    }
    for(int i=0;i<(count%8)%4;i++){
        *dst=*src;
        dst+=1;
        src+=1;
    }
}

[MethodImpl(MethodImplOptions.NoInlining)]
public unsafe static void memmove(byte *dst, byte *src, int count){
    // A lower destination can be filled front to back without overwriting source bytes not yet
    // read; otherwise copying runs from the end down.
    if(dst < src){
        for(int i=0;i<count/8;i++){
            *(long*)dst=*(long*)src;
            dst+=8;
            src+=8;
        }
        for(int i=0;i<(count%8)/4;i++){
            *(int*)dst=*(int*)src;
            dst+=4;
            src+=4;
        }
        for(int i=0;i<(count%8)%4;i++){
            *dst=*src;
            dst+=1;
            src+=1;
        }
    }else{
        if(count>=8){
            // Starts at the last 8-byte block; for count 13 that covers bytes 5..12.
            dst+=count-8;
            src+=count-8;
            for(int i=0;i<count/8;i++){
                *(long*)dst=*(long*)src;
                dst-=8;
                src-=8;
            }
            // Steps from 8 below the last block to the 4-byte slot just beneath it. For count 13
            // the int lands at bytes 1..4, then the +3 step reaches byte 0.
            dst+=4;
            src+=4;
            for(int i=0;i<(count%8)/4;i++){
                *(int*)dst=*(int*)src;
                dst-=4;
                src-=4;
            }
            dst+=3;
            src+=3;
            for(int i=0;i<(count%8)%4;i++){
                *dst=*src;
                dst-=1;
                src-=1;
            }
            return;
        }
        if(count>=4){
            dst+=count-4;
            src+=count-4;
            for(int i=0;i<count/4;i++){
                *(int*)dst=*(int*)src;
                dst-=4;
                src-=4;
            }
            dst+=3;
            src+=3;
            for(int i=0;i<count%4;i++){
                *dst=*src;
                dst-=1;
                src-=1;
            }
            return;
        }
        // With fewer than 4 bytes, each byte is copied from the last one down.
        dst+=count-1;
        src+=count-1;
        for(int i=0;i<count;i++){
            *dst=*src;
            dst-=1;
            src-=1;
        }
    }
}

}

}
