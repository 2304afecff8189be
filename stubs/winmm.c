/*
 * Stand-in for winmm.dll's PlaySound (the sound API), for Mono on Linux.
 * Mono loads it as libwinmm.so from the program's folder for [DllImport("winmm.dll")].
 * It plays nothing: it writes one line to stderr saying whether the sound starts looping or stops.
 */
#include <stdio.h>

#define SND_LOOP 0x8

int PlaySound(const void *sound, void *hmod, unsigned int flags)
{
	if (sound != NULL && (flags & SND_LOOP))
		fprintf(stderr, "PlaySound: alarm sound starts looping\n");
	else
		fprintf(stderr, "PlaySound: alarm sound stops\n");
	return 1;
}
