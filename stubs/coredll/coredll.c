/*
 * Stand-in for the CryptoAPI functions of Windows CE's coredll.dll that Common/Crypto.cs calls
 * (no machine here has that DLL). Built into libcoredll.so beside SecuredWallet.exe, where Mono
 * finds it for [DllImport("coredll.dll")]. The work is handed on to OpenSSL's libcrypto: an MD5
 * hash of the passphrase, a 128-bit RC2 key derived from it, CBC with the IV that KP_IV sets
 * (zeros until then) and PKCS#5 padding. Bools are 4-byte ints and handles are pointers.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <openssl/evp.h>
#include <openssl/provider.h>
#include <openssl/rand.h>

typedef int BOOL;
typedef uint32_t DWORD;

#define KP_IV 1
#define CALG_MD5 0x8003
#define CALG_RC2 0x6602
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_MORE_DATA 234
#define NTE_BAD_DATA 0x80090005u
#define NTE_BAD_ALGID 0x80090008u
#define NTE_FAIL 0x80090020u
#define BLOCK 8

typedef struct { EVP_MD_CTX *md; } Hash;
typedef struct { unsigned char key[16]; unsigned char iv[BLOCK]; } Key;

static __thread DWORD last_error;

static BOOL fail(DWORD error)
{
	last_error = error;
	return 0;
}

DWORD GetLastError(void)
{
	return last_error;
}

BOOL CryptAcquireContext(void **phProv, const char *container, const char *provider, DWORD type, DWORD flags)
{
	static OSSL_PROVIDER *legacy, *deflt;
	if (phProv == NULL)
		return fail(ERROR_INVALID_PARAMETER);
	if (legacy == NULL) {
		legacy = OSSL_PROVIDER_load(NULL, "legacy");
		deflt = OSSL_PROVIDER_load(NULL, "default");
	}
	if (legacy == NULL || deflt == NULL)
		return fail(NTE_FAIL);
	*phProv = malloc(1);
	return *phProv != NULL ? 1 : fail(NTE_FAIL);
}

BOOL CryptReleaseContext(void *hProv, DWORD flags)
{
	if (hProv == NULL)
		return fail(ERROR_INVALID_HANDLE);
	free(hProv);
	return 1;
}

BOOL CryptGenRandom(void *hProv, DWORD len, unsigned char *data)
{
	if (hProv == NULL || data == NULL)
		return fail(ERROR_INVALID_PARAMETER);
	return RAND_bytes(data, (int)len) == 1 ? 1 : fail(NTE_FAIL);
}

BOOL CryptCreateHash(void *hProv, DWORD algid, void *hKey, DWORD flags, Hash **phHash)
{
	Hash *hash;
	if (hProv == NULL || phHash == NULL)
		return fail(ERROR_INVALID_PARAMETER);
	if (algid != CALG_MD5)
		return fail(NTE_BAD_ALGID);
	hash = malloc(sizeof(Hash));
	if (hash == NULL || (hash->md = EVP_MD_CTX_new()) == NULL || !EVP_DigestInit_ex(hash->md, EVP_md5(), NULL)) {
		free(hash);
		return fail(NTE_FAIL);
	}
	*phHash = hash;
	return 1;
}

BOOL CryptHashData(Hash *hHash, const unsigned char *data, DWORD len, DWORD flags)
{
	if (hHash == NULL)
		return fail(ERROR_INVALID_HANDLE);
	return EVP_DigestUpdate(hHash->md, data, len) ? 1 : fail(NTE_FAIL);
}

BOOL CryptDestroyHash(Hash *hHash)
{
	if (hHash == NULL)
		return fail(ERROR_INVALID_HANDLE);
	EVP_MD_CTX_free(hHash->md);
	free(hHash);
	return 1;
}

/* The key is the MD5 value of what was hashed so far; the hash itself stays usable. */
BOOL CryptDeriveKey(void *hProv, DWORD algid, Hash *hBaseData, DWORD flags, Key **phKey)
{
	EVP_MD_CTX *copy;
	Key *key;
	unsigned int len = 0;
	if (hProv == NULL || hBaseData == NULL || phKey == NULL)
		return fail(ERROR_INVALID_PARAMETER);
	if (algid != CALG_RC2)
		return fail(NTE_BAD_ALGID);
	key = calloc(1, sizeof(Key));
	copy = EVP_MD_CTX_new();
	if (key == NULL || copy == NULL || !EVP_MD_CTX_copy_ex(copy, hBaseData->md)
			|| !EVP_DigestFinal_ex(copy, key->key, &len) || len != sizeof(key->key)) {
		EVP_MD_CTX_free(copy);
		free(key);
		return fail(NTE_FAIL);
	}
	EVP_MD_CTX_free(copy);
	*phKey = key;
	return 1;
}

BOOL CryptDestroyKey(Key *hKey)
{
	if (hKey == NULL)
		return fail(ERROR_INVALID_HANDLE);
	memset(hKey, 0, sizeof(Key));
	free(hKey);
	return 1;
}

BOOL CryptSetKeyParam(Key *hKey, DWORD param, const unsigned char *data, DWORD flags)
{
	if (hKey == NULL)
		return fail(ERROR_INVALID_HANDLE);
	if (param != KP_IV || data == NULL)
		return fail(ERROR_INVALID_PARAMETER);
	memcpy(hKey->iv, data, BLOCK);
	return 1;
}

/* RC2-CBC of len bytes in place; out gets the length written. */
static BOOL rc2(Key *key, int encrypt, unsigned char *data, int len, int *out)
{
	EVP_CIPHER_CTX *ctx = EVP_CIPHER_CTX_new();
	unsigned char *result = malloc(len + BLOCK);
	int n = 0, last = 0;
	int ok = ctx != NULL && result != NULL
		&& EVP_CipherInit_ex(ctx, EVP_rc2_cbc(), NULL, NULL, NULL, encrypt)
		&& EVP_CIPHER_CTX_set_key_length(ctx, sizeof(key->key))
		&& EVP_CipherInit_ex(ctx, NULL, NULL, key->key, key->iv, encrypt)
		&& EVP_CipherUpdate(ctx, result, &n, data, len)
		&& EVP_CipherFinal_ex(ctx, result + n, &last);
	if (ok) {
		memcpy(data, result, n + last);
		*out = n + last;
	}
	EVP_CIPHER_CTX_free(ctx);
	free(result);
	return ok ? 1 : fail(NTE_BAD_DATA);
}

/* With no buffer, reports the padded length; a buffer too small for it fails with ERROR_MORE_DATA. */
BOOL CryptEncrypt(Key *hKey, void *hHash, BOOL final, DWORD flags, unsigned char *data, DWORD *pdwDataLen, DWORD bufLen)
{
	DWORD padded;
	int out;
	if (hKey == NULL || pdwDataLen == NULL)
		return fail(ERROR_INVALID_PARAMETER);
	padded = (*pdwDataLen / BLOCK + 1) * BLOCK;
	if (data == NULL) {
		*pdwDataLen = padded;
		return 1;
	}
	if (bufLen < padded) {
		*pdwDataLen = padded;
		return fail(ERROR_MORE_DATA);
	}
	if (!rc2(hKey, 1, data, (int)*pdwDataLen, &out))
		return 0;
	*pdwDataLen = (DWORD)out;
	return 1;
}

/* Fails on a length that is no multiple of the block or on bad padding (a wrong key). */
BOOL CryptDecrypt(Key *hKey, void *hHash, BOOL final, DWORD flags, unsigned char *data, DWORD *pdwDataLen)
{
	int out;
	if (hKey == NULL || data == NULL || pdwDataLen == NULL)
		return fail(ERROR_INVALID_PARAMETER);
	if (*pdwDataLen == 0 || *pdwDataLen % BLOCK != 0)
		return fail(NTE_BAD_DATA);
	if (!rc2(hKey, 0, data, (int)*pdwDataLen, &out))
		return 0;
	*pdwDataLen = (DWORD)out;
	return 1;
}
