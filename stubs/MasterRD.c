/*
 * Stand-in for MasterRD.dll, the vendor driver of the MIFARE RFID reader that
 * Services/RFIDReaderService.cs drives. Mono looks for DllImport("MasterRD.dll") as
 * libMasterRD.dll.so beside the exe; build it there with
 *     gcc -shared -fPIC -o libMasterRD.dll.so stubs/MasterRD.c -ldl
 *
 * The card on the reader is the one written, as hexadecimal UID bytes (e.g. 04A1B2C3), in the file
 * named by CYTAVIK_RFID_CARD (default /tmp/cytavik-rfid-card); no file, or an empty one, is no card.
 * The file is read at every request, so cards can be put on and taken off while the program runs.
 *
 * It provides the calls the service makes: rf_init_com opens COM1-COM255 (any baud rate),
 * rf_ClosePort, rf_antenna_sta, rf_init_type (type 'A', ISO 14443A, only), rf_request,
 * rf_anticoll and rf_select; each fails (non-zero) while the port is closed, and the card calls
 * also while the antenna is off or no card is there. It also exports Sleep, the one kernel32 call
 * the service makes: Mono looks kernel32 functions up in the process, so the library makes its
 * symbols global when it is loaded.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

static int port, antenna;

__attribute__((constructor)) static void make_global(void)
{
	Dl_info info;
	if (dladdr((void *)make_global, &info)) dlopen(info.dli_fname, RTLD_NOW | RTLD_NOLOAD | RTLD_GLOBAL);
}

/* Reads the card's UID into uid; returns its length in bytes, 0 when there is no valid card. */
static int read_card(unsigned char *uid)
{
	const char *path = getenv("CYTAVIK_RFID_CARD");
	FILE *file = fopen(path ? path : "/tmp/cytavik-rfid-card", "r");
	char text[64] = "";
	if (!file) return 0;
	if (!fgets(text, sizeof text, file)) text[0] = 0;
	fclose(file);

	int length = 0;
	unsigned int byte;
	for (char *p = text; length < 10 && isxdigit(p[0]) && isxdigit(p[1]) && sscanf(p, "%2x", &byte) == 1; p += 2) uid[length++] = (unsigned char)byte;
	return length == 4 || length == 7 || length == 10 ? length : 0;
}

void Sleep(int milliseconds) { usleep(milliseconds * 1000); }

int lib_ver(unsigned int *version) { *version = 1; return 0; }

int rf_init_com(int com, int baud) { port = com >= 1 && com <= 255 && baud > 0 ? com : 0; return port ? 0 : 1; }

int rf_ClosePort(void) { int was = port; port = antenna = 0; return was ? 0 : 1; }

int rf_antenna_sta(short icdev, unsigned char mode) { if (!port) return 1; antenna = mode != 0; return 0; }

int rf_init_type(short icdev, unsigned char type) { return port && type == 'A' ? 0 : 1; }

int rf_request(short icdev, unsigned char mode, unsigned short *tagType)
{
	unsigned char uid[10];
	int length = port && antenna ? read_card(uid) : 0;
	if (!length) return 1;
	*tagType = length == 4 ? 0x0004 : 0x0044;
	return 0;
}

int rf_anticoll(short icdev, unsigned char bcnt, unsigned char *snr, unsigned char *length)
{
	unsigned char uid[10];
	int n = port && antenna ? read_card(uid) : 0;
	if (!n) return 1;
	memcpy(snr, uid, n);
	*length = (unsigned char)n;
	return 0;
}

int rf_select(short icdev, unsigned char *snr, unsigned char length, signed char *size)
{
	unsigned char uid[10];
	int n = port && antenna ? read_card(uid) : 0;
	if (!n || n != length || memcmp(snr, uid, n)) return 1;
	*size = 8;
	return 0;
}

int rf_halt(short icdev) { return port ? 0 : 1; }
