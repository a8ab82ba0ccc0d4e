/*
 * Stand-in for the Windows functions GardeRa calls where Windows is absent (Mono on Linux):
 * user32's FlashWindow and GetActiveWindow, and winmm's PlaySound, which stands in for the
 * sound device. The program's config maps user32.dll and winmm.dll here with a Mono dllmap.
 */
#include <stdio.h>
#include <stdint.h>

#define SND_MEMORY 0x0004

/* There is no window manager to ask: no window is active. */
void *GetActiveWindow(void)
{
	return 0;
}

/* Nothing to flash: returns false, as for a window that was not active before. */
int FlashWindow(void *hwnd, int invert)
{
	return 0;
}

/* Reads the byte count from a RIFF header: the size at offset 4 plus the 8 header bytes. */
static long RiffSize(const unsigned char *header)
{
	return (long)((uint32_t)header[4] | (uint32_t)header[5] << 8 | (uint32_t)header[6] << 16 | (uint32_t)header[7] << 24) + 8;
}

/*
 * "Plays" a WAV, in memory (SND_MEMORY) or named by a file: writes one line to standard error
 * with the flags and the WAV's byte count, and returns success; a file it cannot open returns
 * failure (0), as the device call does. A null sound stops playing.
 */
int PlaySound(const void *sound, void *module, int flags)
{
	unsigned char header[8];
	long bytes = 0;
	FILE *file;

	if (sound == 0)
		return 1;
	if (flags & SND_MEMORY)
		bytes = RiffSize((const unsigned char *)sound);
	else if ((file = fopen((const char *)sound, "rb")) != 0)
	{
		if (fread(header, 1, 8, file) == 8)
			bytes = RiffSize(header);
		fclose(file);
	}
	else
		return 0;
	fprintf(stderr, "PlaySound: flags=0x%x bytes=%ld\n", flags, bytes);
	fflush(stderr);
	return 1;
}
