/*
 * Stand-in for scio.dll, the parallel-port I/O driver (a device), for Mono on Linux.
 * Mono loads it as libscio.so from the program's folder for [DllImport("scio.dll")].
 *
 * LPT1 is 888 (data), 889 (status), 890 (control); LPT2 is 632, 633, 634.
 * The control byte is kept as written, 0 at start. The data byte reads back the last byte
 * written while the control's bit 5 is clear, and the input levels while it is set (Read mode).
 * The status byte and the data input levels come from a text file of lines "ADDRESS VALUE" in
 * decimal, read again on every Inp32, at the path in SCIO_INPUTS (default: scio-inputs in the
 * working folder). An address the file does not give reads idle: data 255, status 120.
 */
#include <stdio.h>
#include <stdlib.h>

static short written[1024];

static short input_level(int address, short idle)
{
	const char *path = getenv("SCIO_INPUTS");
	FILE *file = fopen(path ? path : "scio-inputs", "r");
	int fileAddress, value;
	short level = idle;

	if (file == NULL)
		return idle;
	while (fscanf(file, "%d %d", &fileAddress, &value) == 2)
		if (fileAddress == address)
			level = (short)value;
	fclose(file);
	return level;
}

short Inp32(short portAddress)
{
	int base = portAddress >= 888 ? 888 : 632;

	if (portAddress == base)
		return (written[base + 2] & 0x20) ? input_level(base, 255) : written[base];
	if (portAddress == base + 1)
		return input_level(portAddress, 120);
	return written[portAddress & 1023];
}

void Out32(short portAddress, short value)
{
	written[portAddress & 1023] = value;
}
